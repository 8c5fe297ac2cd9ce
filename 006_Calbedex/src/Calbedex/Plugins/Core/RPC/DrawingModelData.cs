/*
 * Pairs a building model with one fragment's external ID string. Both start null and are stored as
 * given, without checks.
 */
namespace Calbedex.Plugins.Core.RPC
{
  public class DrawingModelData
  {
    ViewBuildingModel buildingModel;

    string fragmentExternalId;

    public ViewBuildingModel BuildingModel
    {
      get => buildingModel;
      set => buildingModel = value;
    }

    public string FragmentExternalID
    {
      get => fragmentExternalId;
      set => fragmentExternalId = value;
    }
  }
}
