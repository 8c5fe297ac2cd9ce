using System;

/// <summary>
/// Source format of a model file, as the exporter narrows its item search by it
/// (ParseMode(extension) and the values its callers compare). Unknown keeps the inherited scope.
/// </summary>
public enum ExportScope
{
    Unknown,
    Revit,
    Ifc,
    Dwg
}

/// <summary>Maps a file extension (with its dot) to its ExportScope.</summary>
public static class ModeParser
{
    public static ExportScope ParseMode(string extension)
    {
        switch ((extension ?? string.Empty).ToLowerInvariant())
        {
            case ".rvt": return ExportScope.Revit;
            case ".ifc": return ExportScope.Ifc;
            case ".dwg": return ExportScope.Dwg;
            default: return ExportScope.Unknown;
        }
    }
}
