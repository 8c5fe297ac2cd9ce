/// <summary>
/// Makes sure the browser runtime needed by the views is installed.
/// </summary>
public static class ErrorHandling
{
    /// <summary>
    /// Returns true when the runtime is present, or offers to install it.
    /// </summary>
    public static bool TryRegisterLogger()
    {
        if (WebView2Installer.IsRuntimeInstalled())
        {
            return true;
        }

        // ask the user whether the runtime should be installed
        var result = Dispatcher2.ShowMessage(Logger.LogWarning(StringResolver.ResolveString(194152760), null).Message, StringResolver.ResolveString(194152592), MessageButtons.YesNo, MessageIcon.Asterisk);
        // A closed dialog with no result counts as going ahead with the install, since only an
        // explicit No stops it.
        if (result.GetValueOrDefault() == DialogResult.No)
        {
            return false;
        }

        // The result comes from the installer, so it is false when the download or install fails,
        // and errors are logged as fatal.
        return WebView2Installer.DownloadAndRunInstaller((msg, ex) => Logger.LogFatal(msg, ex));
    }
}
