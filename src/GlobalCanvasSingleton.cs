/// <summary>
/// Canvas component whose Instance lets other code reach the message box.
/// </summary>
public class GlobalCanvasSingleton : Singleton<GlobalCanvasSingleton>
{
	public UIMessageBox UIMessageBox;
}
