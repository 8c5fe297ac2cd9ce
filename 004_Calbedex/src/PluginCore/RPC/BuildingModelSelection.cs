/*
 * Bundles a building model's external ID with a ShowMsgBox flag and a message and title string.
 * The flag and the texts are stored separately, so nothing requires the texts to be set when the
 * flag is true.
 */
using System.Xml.Serialization;

namespace PluginCore.RPC
{
    public class BuildingModelSelection
    {
        private string _BuildingModelExternalId;
        public string BuildingModelExternalId
        {
            get { return _BuildingModelExternalId; }
            set { _BuildingModelExternalId = value; }
        }
        private bool _ShowMsgBox;
        public bool ShowMsgBox
        {
            get { return _ShowMsgBox; }
            set { _ShowMsgBox = value; }
        }
        private string _DisplayMessage;
        public string DisplayMessage
        {
            get { return _DisplayMessage; }
            set { _DisplayMessage = value; }
        }
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
    }
}
