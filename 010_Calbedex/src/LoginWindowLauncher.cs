/// <summary>
/// Shows the sign-in window over the session host's window, for a start that found the view signed
/// out. Written for this project from its caller (PointCloudPluginBase); the first commit has no copy.
/// </summary>
internal static class LoginWindowLauncher
{
	public static void Show(ISessionHost host)
	{
		ClientServices2.GetHost().ShowMainPanel();
	}
}
