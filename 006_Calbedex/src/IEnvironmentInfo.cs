/*
 * Read-only queries about the running setup: version, debug, beta and offline state, feature
 * switches, and install and log paths.
 */
using Calbedex.Plugins.Core.RPC;

public interface IEnvironmentInfo
{
    string GetVersion();
    /// <summary>
    /// Since System is not imported, Environment here refers to a type other than
    /// System.Environment.
    /// </summary>
    Environment GetEnvironment();
    bool IsDebug();
    bool IsBeta();
    bool IsOffline();
    /// <summary>
    /// The caller gives the default value along with the feature.
    /// </summary>
    bool IsFeatureEnabled(PluginFeature feature, bool defaultValue);
    string GetInstallPath();
    string GetLogPath();
}
