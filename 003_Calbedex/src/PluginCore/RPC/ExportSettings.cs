/*
 * Carries export choices: the selected site, building and model IDs, the building and model names,
 * and a model conflict message.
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
