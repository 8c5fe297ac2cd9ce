/*
 * Holds a building model external ID, plus a flag, message text and title for display.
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
