/// <summary>
/// Whether the plug-in runs against the cloud environment (LinkedFile and CadExportPackage name it
/// IsCloudEnvironment and gba; nothing in the code sets it).
/// </summary>
internal static partial class FeatureFlags
{
    private static bool cloudEnvironment;

    public static bool IsCloudEnvironment() => cloudEnvironment;

    public static bool gba() => IsCloudEnvironment();
}
