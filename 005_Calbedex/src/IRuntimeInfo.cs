/// <summary>
/// Runtime facts: plugin name, environment, connection, offline and trial states, user name and
/// server URL; SetFeatureEnabled toggles a module.
/// </summary>
public interface IRuntimeInfo
{
    string GetPluginName();

    Calbedex.Plugins.Core.RPC.Environment GetEnvironment();

    bool IsConnected();

    bool IsOffline();

    bool IsTrialMode();

    bool SetFeatureEnabled(ModuleKind module, bool enabled);

    string GetUserName();

    string GetServerUrl();
}
