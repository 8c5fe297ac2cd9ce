using System;
using System.Collections.Generic;

/// <summary>
/// The archive format the archive tools open and write (its callers only pass the default): the zip
/// format.
/// </summary>
internal enum ArchiveKey
{
    Zip
}

/// <summary>
/// Settings for writing an archive (PluginFileWriter and ResourceBundleWriter only hand on the
/// default, null).
/// </summary>
internal sealed class ProjectSettings
{
}

/// <summary>
/// Class ids and writer parameters of the archive formats. The ids are those of the archive library
/// whose interfaces NativeInterfaces declares (its zip handler); without settings the writer gets no
/// parameters and keeps its defaults.
/// </summary>
internal static class KeyFactory
{
    public static Guid GetClassId(ArchiveKey key) => new Guid("23170F69-40C1-278A-1000-000110010000");

    public static Dictionary<string, string> GetWriterParameters(ArchiveKey key, ProjectSettings settings) => new Dictionary<string, string>();
}
