/*
 * Carries a building model's external id together with a title, a display message and a flag for
 * showing a message box. Each property simply reads or writes its own backing field with no
 * validation, so the strings start null and the flag starts false until a caller sets them.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BuildingModelSelection
    {
        private string buildingModelExternalId;

        /// <summary>
        /// Starts false until set, and no member here reads it, so what it changes depends entirely
        /// on the code that consumes this object.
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
