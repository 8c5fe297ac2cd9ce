using System.IO;

/// <summary>
/// The size in bytes of the file at a path (ValidatorBase2 fails a linked file of size zero).
/// </summary>
internal static partial class AppUtils
{
    public static long GetFileSize(string path) => new FileInfo(path).Length;
}
