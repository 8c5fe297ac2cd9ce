/*
 * Carries a building model's external ID plus message-box settings (show flag, message, title) as
 * a plain data holder. It has no logic, so callers must pair the flag with the text.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BuildingModelSelection
    {
        private string _buildingModelExternalID;
        private bool _ShowMsgBox;
        private string _displayMessage;
        private string _Title;

        public string BuildingModelExternalId { get { return (_buildingModelExternalID); } set { _buildingModelExternalID = value; } }
        public bool ShowMsgBox { get { return (_ShowMsgBox); } set { _ShowMsgBox = value; } }
        public string DisplayMessage { get { return (_displayMessage); } set { _displayMessage = value; } }
        public string Title { get { return (_Title); } set { _Title = value; } }
    }
}
