/*
 * Pairs a building model external ID with an optional message box: whether to show it, its text
 * and title.
 */
namespace PluginCore.RPC
{
    public class BuildingModelSelection
    {
        public string BuildingModelExternalId { get; set; }
        public bool ShowMsgBox { get; set; }
        public string DisplayMessage { get; set; }
        public string Title { get; set; }
    }
}
