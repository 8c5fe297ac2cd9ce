/*
 * Groups the inputs for one export: a building model plus lists of sheet fragments, view fragments
 * and rooms, each a plain read/write property with no checks.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
  public class DrawingExportSettings
  {
    private ViewBuildingModel buildingModel;
    /// <summary>
    /// The list setters keep the caller's list reference rather than a copy, so later edits to that
    /// list show here too. A null list is stored as given.
    /// </summary>
    private List<ViewFragment> sheets;
    private List<ViewFragment> views;
    private List<ViewRoom> rooms;

    public ViewBuildingModel BuildingModel
    {
      get
      {
        return this.buildingModel;
      }
      set
      {
        this.buildingModel = value;
      }
    }

    public List<ViewFragment> Sheets
    {
      get
      {
        return this.sheets;
      }
      set
      {
        this.sheets = value;
      }
    }

    public List<ViewFragment> Views
    {
      get
      {
        return this.views;
      }
      set
      {
        this.views = value;
      }
    }

    /// <summary>
    /// Rooms is the only member in this class marked DataMember with IsRequired = false.
    /// </summary>
    [DataMember(IsRequired = false)]
    public List<ViewRoom> Rooms
    {
      get
      {
        return this.rooms;
      }
      set
      {
        this.rooms = value;
      }
    }
  }
}
