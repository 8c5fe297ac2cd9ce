/*
 * Pairs a building model with the external ID of one fragment. Both are stored as given, with no
 * check that the ID belongs to that model.
 */
namespace PluginCore.RPC
{
  public class DrawingModelData
  {
    private ViewBuildingModel buildingModel;
    private string fragmentExternalID;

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

    public string FragmentExternalID
    {
      get
      {
        return this.fragmentExternalID;
      }
      set
      {
        this.fragmentExternalID = value;
      }
    }
  }
}
