/*
 * Bundles an external model ID string with a message flag, message text and a title. Each property
 * only stores and returns its field.
 */
namespace PluginCore.RPC
{
    public class BuildingModelSelection
    {
        private string buildingModelExternalId;

        /// <summary>
        /// Independent of DisplayMessage, and nothing here requires any text when this is true.
        /// </summary>
        private bool showMsgBox;

        private string displayMessage;

        private string title;

        public string BuildingModelExternalId
        {
			get
			{
				return buildingModelExternalId;
			}
			set
			{
				buildingModelExternalId = value;
			}
        }

        public bool ShowMsgBox
        {
			get
			{
				return showMsgBox;
			}
			set
			{
				showMsgBox = value;
			}
        }

        public string DisplayMessage
        {
			get
			{
				return displayMessage;
			}
			set
			{
				displayMessage = value;
			}
        }

        public string Title
        {
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
        }
    }
}
