/*
 * Bundles a building model with lists of sheet fragments, view fragments and rooms, stored and
 * returned as given with no derived state.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC;

public class DrawingExportSettings
{
    private ViewBuildingModel _buildingModel;
    /// <summary>
    /// The getters return the stored list instances themselves, so adding to Sheets, Views or Rooms
    /// changes this object, and an unset list is null rather than empty.
    /// </summary>
    private List<ViewFragment> _sheets;
    private List<ViewFragment> _views;
    private List<ViewRoom> _rooms;

    public ViewBuildingModel BuildingModel
    {
        get
        {
            var r = _buildingModel;
            return r;
        }
        set => _buildingModel = value;
    }

    public List<ViewFragment> Sheets
    {
        get
        {
            var r = _sheets;
            return r;
        }
        set => _sheets = value;
    }

    public List<ViewFragment> Views
    {
        get
        {
            var r = _views;
            return r;
        }
        set => _views = value;
    }

    [DataMember(IsRequired = false)]
    public List<ViewRoom> Rooms
    {
        get
        {
            var r = _rooms;
            return r;
        }
        set => _rooms = value;
    }
}
