/// <summary>
/// Reports version, environment, debug, online and test modes, feature flags with a caller default,
/// machine name and user agent.
/// </summary>
public interface IEnvironmentInfo
{
    string GetVersion();
    Calbedex.Plugins.Core.RPC.Environment GetEnvironment();
    bool IsDebug();
    bool IsOnline();
    bool IsTestMode();
    bool IsFeatureEnabled(PluginFeature feature, bool defaultValue);
    string GetMachineName();
    string GetUserAgent();
}
