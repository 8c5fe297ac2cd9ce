using System;
using System.IO;

/// <summary>
/// Reads settings files that may be missing or locked.
/// </summary>
internal static class ConfigReader
{
    /// <summary>
    /// The file's text, or null when it cannot be read.
    /// </summary>
    public static string SafeReadAllText(string path)
    {
        try
        {
            return File.ReadAllText(path);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
        {
            return null;
        }
    }
}
