using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

/// <summary>
/// A plug-in asset: a model or drawing with its source model guid, sheet number, specification and
/// its sheets (GetSheets(), null for a model).
/// </summary>
internal sealed class AssetEntry2 : Plugin_AbstractData
{
    private List<PluginData> sheets;

    public string SourceModelGuid;

    public string SheetNumber;

    public string Specification;

    public List<PluginData> GetSheets() => sheets;
}
