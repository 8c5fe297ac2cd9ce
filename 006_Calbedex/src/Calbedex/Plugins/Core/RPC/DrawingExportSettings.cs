/*
 * Bundles one ViewBuildingModel with lists of sheets and views (both ViewFragment) and rooms
 * (ViewRoom). The properties store and return these references as given, with no copying or
 * checks.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
  public class DrawingExportSettings
  {
    ViewBuildingModel buildingModel;

    List<ViewFragment> listSheets;

    List<ViewFragment> listViews;

    List<ViewRoom> listRooms;

    public ViewBuildingModel BuildingModel
    {
      get => buildingModel;
      set => buildingModel = value;
    }

    public List<ViewFragment> Sheets
    {
      get => listSheets;
      set => listSheets = value;
    }

    public List<ViewFragment> Views
    {
      get => listViews;
      set => listViews = value;
    }

    /// <summary>
    /// Only Rooms is marked not required. No list is created here, so each stays null until it is
    /// assigned.
    /// </summary>
    [DataMember(IsRequired = false)]
    public List<ViewRoom> Rooms
    {
      get => listRooms;
      set => listRooms = value;
    }
  }
}
