/// <summary>
/// Reports version, environment, debug, online and sign-in state, user name and locale, and sets a
/// per-module flag that returns a bool.
/// </summary>
public interface IEnvironmentInfo
{
    string GetVersion();
    Calbedex.Plugins.Core.RPC.Environment GetEnvironment();
    bool IsDebug();
    bool IsOnline();
    bool IsAuthenticated();
    bool SetFlag(ProjectModule module, bool enabled);
    string GetUserName();
    string GetLocale();
}
