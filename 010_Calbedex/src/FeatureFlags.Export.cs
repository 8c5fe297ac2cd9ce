/// <summary>
/// Whether the plug-in runs against the cloud environment (LinkedFile and CadExportPackage name it
/// IsCloudEnvironment; nothing in the code sets it).
/// </summary>
internal static partial class FeatureFlags
{
    private static bool cloudEnvironment;

    public static bool IsCloudEnvironment() => cloudEnvironment;
}
