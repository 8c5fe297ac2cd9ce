using System;

/// <summary>
/// Start-up steps run once by the ribbon plugin's static constructor, after the version check.
/// </summary>
internal static class Initializer
{
    public static void Initialize()
    {
        // The start runs on the host's UI thread, where later Send/Post calls must land.
        ThreadingHelper.CaptureContext();
        AssemblyLoader.InitializeAssemblyLoading();
    }
}

internal static class Configurator
{
    public static void Configure()
    {
        Calbedex.Plugins.Core.Config.UserConfig.InitConfig();
    }
}

/// <summary>
/// Hooks the plugin hands to shared code: ScriptInfoProvider describes the open models.
/// </summary>
internal static class ProviderHooks
{
    public static Func<string> ScriptInfoProvider;
}

/// <summary>
/// The licence state of the signed-in user; a client login may not use comments.
/// </summary>
internal static class LicenseState
{
    public static bool ClientLogin;
}

/// <summary>
/// Holds the sign-in host that the ribbon commands ask for the login state and the main panel.
/// </summary>
internal static class ClientServices2
{
    private static PluginHost host;

    public static void SetHost(PluginHost value)
    {
        host = value;
    }

    public static PluginHost GetHost()
    {
        return host;
    }
}
