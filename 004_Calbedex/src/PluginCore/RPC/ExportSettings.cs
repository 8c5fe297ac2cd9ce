/*
 * Holds the selected site, building and model, by ID and name, together with a model conflict
 * message string.
 */
namespace PluginCore.RPC
{
	public class ExportSettings
	{
		public int SelectedSiteID { get; set; }
		public int SelectedBuildingID { get; set; }
		public string SelectedBuildingName { get; set; }
		public int SelectedModelID { get; set; }
		public string SelectedModelName { get; set; }
		public string ModelConflictMessage { get; set; }
		
	}
}
