using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world holding the example's level, with the console's statics
/// as at start.
/// </summary>
public abstract class WorldTest
{
	protected WorldTest()
	{
		JTools.instance = null;
		JTools.rainbow = false;
		JTools.toggleSpawn = false;
		JTools.displaySpawnMenu = true;
		JTools.deleteGun = false;
		JTools.namegun = JTools.NamegunState.DISABLED;
		Level.Build();
	}

	protected static string Run(params string[] lines) => string.Concat(lines.Select(Level.Step));

	protected static string Seen(string what) => Level.State()[what];
}
