using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Common data contracts for level data across the plugins.
/// </summary>
internal class PluginWeb_LevelDataShared : Plugin_AbstractData
{
    /// <summary>
    /// Level fields shared by the creation and mapping contracts; Name and Guid come from
    /// Plugin_AbstractData.
    /// </summary>
    private bool _isEnabled;
    private bool _isChosenForExport;
    /// <summary>
    /// Elevation is taken as-is from the source model with no unit conversion here.
    /// </summary>
    private double _elevation;
    /// <summary>
    /// Starts empty so merging guids from several same-named source models can append without a
    /// null check.
    /// </summary>
    private List<string> _sourceGuids = [];

    /// <summary>
    /// Whether the level is enabled in the WEB UI.
    /// </summary>
    public bool IsEnabled
    {
        get => _isEnabled;
        set => _isEnabled = value;
    }

    /// <summary>
    /// Whether the level is chosen for export over linked models.
    /// </summary>
    public bool IsChosenForExport
    {
        get => _isChosenForExport;
        set => _isChosenForExport = value;
    }

    /// <summary>
    /// The elevation of the level in the source model. Only useful when creating new levels.
    /// </summary>
    public double Elevation
    {
        get => _elevation;
        set => _elevation = value;
    }

    /// <summary>
    /// Guids of the levels collected from the source model. This should be the union of the same levels from source
    /// models of the same name.
    /// </summary>
    public List<string> SourceGuids
    {
        get => _sourceGuids;
        set => _sourceGuids = value;
    }
}
