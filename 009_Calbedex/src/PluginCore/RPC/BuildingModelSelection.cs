/*
 * Carries a building model's external identifier together with an optional message box request
 * given by a flag, a title and message text.
 */
namespace PluginCore.RPC
{
    public class BuildingModelSelection
    {
        string buildingModelExternalId;
        /// <summary>
        /// Defaults to false until set.
        /// </summary>
        bool showMsgBox;
        string displayMessage;
        string title;
        public string BuildingModelExternalId { get => buildingModelExternalId; set => buildingModelExternalId = value; }
        public bool ShowMsgBox { get => showMsgBox; set => showMsgBox = value; }
        public string DisplayMessage { get => displayMessage; set => displayMessage = value; }
        public string Title { get => title; set => title = value; }
    }
}
