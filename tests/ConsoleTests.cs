/*
 * Drives the developer console by feeding command lines and "/" input lines through Run, with
 * empty lines used to let frames pass. The tests read back what the player sees with Seen, and
 * check created objects, logged exceptions and written CSV files. JTools statics are reset before
 * each test, so toggles such as rainbow and namegun start off.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ConsoleTests : WorldTest
{
	[Fact]
	public void CommandsChangeWhatThePlayerSees()
	{
		// The outputs of all eight commands are concatenated, so the "made" line may come from any
		// of them; ammo 5 leaves both guns at 10000 and the third slot empty.
		string made = Run("loadtype colliders", "color 1 0 0 1", "gravity 0 -2 0", "time 2", "launch 7", "ammo 5", "load", "sload 2");
		Assert.Equal("LOADED 3 OBJECTS FROM DATABASE", Seen("kill feedback"));
		Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Seen("player colour"));
		Assert.Equal("(0.00, -2.00, 0.00)", Seen("gravity"));
		Assert.Equal("2", Seen("time scale"));
		Assert.Equal("(0.00, 7.00, 0.00)", Seen("hip velocity"));
		Assert.Equal("Pistol 10000, Rifle 10000, empty", Seen("ammo"));
		Assert.Contains("made: Cube(Clone) at (0.00, 1.00, 0.00)", made);
		Assert.Equal("TestLevel", Seen("scene"));

		// exsc and exsp write "<arg>.csv", with scenes as "name,index" lines in index order.
		Run("loaddb", "exsc scenes_test", "exsp spawns_test");
		Assert.Equal("LOADED DATABASE OF " + Resources.FindObjectsOfTypeAll<GameObject>().Length, Seen("message box"));
		Assert.Equal(new[] { "MainMenu,0", "Island,1", "TestLevel,2" }, File.ReadAllLines("scenes_test.csv"));
		Assert.Equal("Player0,", File.ReadAllLines("spawns_test.csv")[0]);

		Run("sp");
		Assert.Equal("", Seen("spawn menu"));
		Run("togglespawn 0");
		Assert.StartsWith("[] |", Seen("spawn menu"));
		Assert.False(JTools.getInstance().alwaysShowSpawnList);
	}

	[Fact]
	public void SpawnMenuPagesItsEntriesAndSpawnsAtTheHead()
	{
		Run("delgun");
		// With nothing loaded, the menu holds only the filter "[]", page "(0)", "(assets: 0)" and
		// close "x".
		Assert.Equal("[] | (0) | (assets: 0) | x", Seen("spawn menu"));
		Run("loaddb");
		string[] menu = Seen("spawn menu").Split(" | ");
		// 26 parts = filter + 21 entries (Player0 to Highlight20) + page number + ">" + asset
		// count + "x".
		Assert.Equal(26, menu.Length);
		Assert.Equal(new[] { "[]", "Player0" }, menu[..2]);
		Assert.Equal(new[] { "Highlight20", "(0)", ">", "(assets: " + Resources.FindObjectsOfTypeAll<GameObject>().Length + ")", "x" }, menu[21..]);
		// The clicked crate is made at (0, 1.80, 0), the point the test name calls the head.
		Assert.Contains("made: Crate(Clone) at (0.00, 1.80, 0.00)", Run("/click Crate12"));
	}

	[Fact]
	public void SpawnMenuFiltersPagesAndCloses()
	{
		// The empty line lets a frame pass after the click; page (1) then starts at Text21 and
		// offers "<" back.
		Run("loaddb", "/click >", "");
		Assert.StartsWith("[] | Text21 |", Seen("spawn menu"));
		Assert.Contains("| < | (1) |", Seen("spawn menu"));
		Run("/click <", "");
		Assert.Contains("| (0) | > |", Seen("spawn menu"));
		// Typing LAMP matches Lamp16 regardless of case, and the filter is shown as typed.
		Run("/type LAMP");
		Assert.StartsWith("[LAMP] | Lamp16 | (0) | (assets:", Seen("spawn menu"));
		Run("/click x", "");
		Assert.Equal("", Seen("spawn menu"));
	}

	[Fact]
	public void LKeySpawnsTheFirstFilteredEntryOnceArmed()
	{
		Run("loaddb", "/type barrel");
		Assert.DoesNotContain("made", Run("/key L"));
		// Before "!" the L key makes nothing; afterwards it spawns Barrel, the first filtered
		// entry, at (3, 1.80, 5).
		Assert.Contains("made: Barrel(Clone) at (3.00, 1.80, 5.00)", Run("!", "/key L"));
	}

	[Fact]
	public void RainbowRecoloursThePlayerEachFrameUntilToggledOff()
	{
		Run("rainbow");
		string colour = Seen("player colour");
		Run("");
		Assert.NotEqual(colour, Seen("player colour"));
		Run("rainbow");
		colour = Seen("player colour");
		Run("");
		// Once rainbow is toggled off, a further frame leaves the colour unchanged.
		Assert.Equal(colour, Seen("player colour"));
	}

	[Fact]
	public void DeleteGunDestroysAndNameGunFiltersByTheShotObject()
	{
		Assert.Contains("destroyed: Crate", Run("delgun", "/shoot crate"));
		Assert.Equal("ENABLED DELETE GUN. SHOOT ANYTHING TO DELETE", Seen("kill feedback"));
		// With namegun on, shooting the barrel destroys nothing and puts its name into the spawn
		// filter.
		Assert.DoesNotContain("destroyed", Run("delgun", "loaddb", "namegun", "/shoot barrel"));
		Assert.StartsWith("[Barrel] |", Seen("spawn menu"));
	}

	[Fact]
	public void NamegunWithoutWordTogglesAndWithWordTakesThatMode()
	{
		Run("loaddb", "namegun");
		Assert.Equal("NAMEGUN IN REGULAR MODE", Seen("kill feedback"));
		// A bare namegun toggles, so the second call disables it and a later shot leaves the
		// filter empty.
		Run("namegun", "/shoot lamp");
		Assert.Equal("DISABLED NAME GUN", Seen("kill feedback"));
		Assert.StartsWith("[] |", Seen("spawn menu"));
		Run("namegun parent", "/shoot lamp");
		// In parent mode the filter takes the lamp's parent name, Street; in root mode it takes
		// Town.
		Assert.StartsWith("[Street] |", Seen("spawn menu"));
		Run("namegun root", "/shoot lamp");
		Assert.StartsWith("[Town] |", Seen("spawn menu"));
		Run("namegun on");
		Assert.Equal("NAMEGUN IN REGULAR MODE", Seen("kill feedback"));
		Run("namegun off");
		Assert.Equal("DISABLED NAME GUN", Seen("kill feedback"));
	}

	[Fact]
	public void NoticesShowOnTheCanvasAndLoadSceneLoads()
	{
		JTools.SendNotif("first");
		JTools.SendNotif("second");
		JTools.getInstance().AddKillFeedback("rekt");
		JTools.getInstance().AddKillFeedEntry("killer");
		JTools.LoadScene(2);
		Run("");
		// Notices queue, so only the first shows until six more frames pass and "second" replaces
		// it.
		Assert.Equal("first", Seen("message box"));
		Assert.Equal("rekt", Seen("kill feedback"));
		Assert.Equal("killer [none] ", Seen("kill feed"));
		Assert.Equal("TestLevel", Seen("scene"));
		Assert.Contains("Assets/Scenes/TestLevel.unity", Engine.log);
		Run("", "", "", "", "", "");
		Assert.Equal("second", Seen("message box"));
	}

	[Fact]
	public void ColorWithAMissingValueLogsAndChangesNothing()
	{
		Run("color 1 0");
		// Three values are too few, so the exception is logged and the colour stays white.
		Assert.Equal("RGBA(1.000, 1.000, 1.000, 1.000)", Seen("player colour"));
		Assert.Contains(Engine.log, line => line.StartsWith("System.IndexOutOfRangeException"));
	}

	[Fact]
	public void SloadWithoutASceneAsksForMoreArguments()
	{
		Run("sload");
		Assert.Equal("need more arguments: sload <sceneid> <subscene>", Seen("kill feedback"));
		Assert.Equal("Island", Seen("scene"));
	}

	[Fact]
	public void SloadCopiesPlayer2229OfTheNewSceneHalfASecondLater()
	{
		// Pads the world to at least 2229 objects before adding the Player, matching the number in
		// the test name.
		while (Resources.FindObjectsOfTypeAll<GameObject>().Length < 2229)
		{
			new GameObject("Filler");
		}
		new GameObject("Player");
		JTools.HandleCommand("sload 0");
		Assert.Equal("MainMenu", Seen("scene"));
		// The Player clone appears only in the following step, not during the sload call itself.
		Assert.Contains("made: Player(Clone)", Run(""));
	}

	[Fact]
	public void DatabasesKeepEveryObjectWhenANameEndsInDigits()
	{
		for (int i = 0; i < 10; i++)
		{
			GameObject.CreatePrimitive(PrimitiveType.Cube);
		}
		// Names ending in digits, such as Cube1 and Cube3, must still give one database entry per
		// object.
		Resources.FindObjectsOfTypeAll<Collider>()[0].gameObject.name = "Cube1";
		Player.localPlayer.m_hip.gameObject.name = "Cube3";
		Run("loaddb");
		Assert.Equal(Resources.FindObjectsOfTypeAll<GameObject>().Length, JTools.getInstance().allExistingGameobjects.Count);
		Run("loadtype colliders");
		// 13 = the 3 colliders loaded in the level test plus the 10 new cubes.
		Assert.Equal("LOADED 13 OBJECTS FROM DATABASE", Seen("kill feedback"));
	}

	[Fact]
	public void AmmoWithAnEmptySlotStillFillsTheOtherSlots()
	{
		Weapon[] weapons = Player.localPlayer.m_inventory.weapons;
		Player.localPlayer.m_inventory.weapons = new[] { null, weapons[0], weapons[1] };
		// The null first slot throws and the exception is logged, yet the two guns after it are
		// still filled.
		Run("ammo 1");
		Assert.Equal("empty, Pistol 10000, Rifle 10000", Seen("ammo"));
		Assert.Contains(Engine.log, line => line.StartsWith("System.NullReferenceException"));
	}

	[Fact]
	public void LoaddbWithAnotherWordReturnsBeforeLaterCommands()
	{
		Run("loaddb colliders");
		Assert.Contains("UnityEngine.Collider", Engine.log);
		Run("loaddb foo");
		// The log ends with the raw command line, so nothing after the unknown word ran, but the
		// database was still loaded.
		Assert.Equal("loaddb foo", Engine.log[^1]);
		Assert.StartsWith("LOADED DATABASE OF", Seen("message box"));
	}
}
