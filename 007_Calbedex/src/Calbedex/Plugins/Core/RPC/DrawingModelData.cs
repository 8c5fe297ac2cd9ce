/*
 * Pairs a building model with the external ID of one fragment.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class DrawingModelData
	{
		public ViewBuildingModel BuildingModel { get; set; }

		public string FragmentExternalID { get; set; }
	}
}
