/// <summary>
/// Shows the sign-in window over the session host's window, for a start that found the view signed
/// out.
/// </summary>
internal static class LoginWindowLauncher
{
	public static void Show(ISessionHost host)
	{
		ClientServices2.GetHost().ShowMainPanel();
	}
}
