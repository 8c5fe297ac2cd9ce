/*
 * Pairs a building model with one fragment's external ID string; both are plain references that
 * stay null until set.
 */
namespace PluginCore.RPC
{
	public class DrawingModelData
	{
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

		private ViewBuildingModel buildingModel;

		private string fragmentExternalID;
	}
}
