/*
 * Pairs a building model's external ID with a message box's show flag, text and title.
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
