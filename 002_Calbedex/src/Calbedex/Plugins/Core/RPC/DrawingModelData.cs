/*
 * Pairs a building model with the external identifier of one fragment, both held as given and null
 * until set.
 */
namespace Calbedex.Plugins.Core.RPC;

public class DrawingModelData
{
    private ViewBuildingModel _buildingModel;
    private string _fragmentExternalId;

    public ViewBuildingModel BuildingModel
    {
        get
        {
            var r = _buildingModel;
            return r;
        }
        set => _buildingModel = value;
    }

    public string FragmentExternalID
    {
        get
        {
            var r = _fragmentExternalId;
            return r;
        }
        set => _fragmentExternalId = value;
    }
}
