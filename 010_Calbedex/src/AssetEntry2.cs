using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

/// <summary>
/// A plug-in asset: a model or drawing with its source model guid (wts), sheet number (wtt),
/// specification and its sheets (nzl(), null for a model).
/// </summary>
internal sealed class AssetEntry2 : Plugin_AbstractData
{
    private List<PluginData> sheets;

    public string wts;

    public string wtt;

    public string Specification;

    public List<PluginData> nzl() => sheets;
}
