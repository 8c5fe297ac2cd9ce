using System.Linq;

/// <summary>
/// The signed-in session as the page's session commands ask for it: the selected project and the
/// signed-in user of the sign-in host.
/// </summary>
internal static partial class FeatureFlags
{
    public static string GetProjectTitle()
    {
        return GetProject().Name;
    }

    public static bool IsProjectBlocked()
    {
        return GetProject().GetLocked();
    }

    /// <summary>
    /// The sign-in result carries the user's login, which is the e-mail address.
    /// </summary>
    public static string GetUserEmail()
    {
        return ClientServices2.GetHost()?.GetSignIn()?.GetText();
    }

    public static string GetUserFullName()
    {
        return GetUserEmail();
    }

    public static bool IsLoggedIn()
    {
        return ClientServices2.GetHost()?.IsLoggedIn() ?? false;
    }

    /// <summary>
    /// A module is permitted when the selected project offers it.
    /// </summary>
    public static bool IsModulePermittedForProject(ChildItem module, bool force)
    {
        return GetProject().Actions?.Contains(module) ?? false;
    }
}
