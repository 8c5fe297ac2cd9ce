/*
 * Records a chosen site, building and model by integer identifier, keeps the building and model
 * names beside their identifiers, and holds a conflict message string. The class only stores these
 * values, and nothing keeps a name matched to its identifier.
 */
namespace Calbedex.Plugins.Core.RPC;

public class ExportSettings
{
    /// <summary>
    /// Integer identifiers default to 0 when unset, so a reader cannot tell a 0 written by a caller
    /// from a value that was never assigned.
    /// </summary>
    private int _selectedSiteId;
    private int _selectedBuildingId;
    private string _selectedBuildingName;
    private int _selectedModelId;
    private string _selectedModelName;
    private string _modelConflictMessage;

    public int SelectedSiteID
    {
        get
        {
            var r = _selectedSiteId;
            return r;
        }
        set => _selectedSiteId = value;
    }

    public int SelectedBuildingID
    {
        get
        {
            var r = _selectedBuildingId;
            return r;
        }
        set => _selectedBuildingId = value;
    }

    public string SelectedBuildingName
    {
        get
        {
            var r = _selectedBuildingName;
            return r;
        }
        set => _selectedBuildingName = value;
    }

    public int SelectedModelID
    {
        get
        {
            var r = _selectedModelId;
            return r;
        }
        set => _selectedModelId = value;
    }

    public string SelectedModelName
    {
        get
        {
            var r = _selectedModelName;
            return r;
        }
        set => _selectedModelName = value;
    }

    public string ModelConflictMessage
    {
        get
        {
            var r = _modelConflictMessage;
            return r;
        }
        set => _modelConflictMessage = value;
    }
}
