using System.IO;

/// <summary>
/// Temporary paths for export packages (CadExportPackage deletes the created file to put a
/// directory or an archive in its place).
/// </summary>
internal static class TempPaths
{
    public static string GetTempFileName() => Path.GetTempFileName();
}
