/*
 * Carries the site, building and model chosen for an export, each by ID and some by name, plus a
 * text message about a model conflict.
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
