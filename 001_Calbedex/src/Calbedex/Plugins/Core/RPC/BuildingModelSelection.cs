/*
 * Holds a building model's external ID along with a message box request made of a show flag,
 * message text and title, all passed over RPC. Each property only stores its own field.
 */
using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Windows.Ink;

namespace Calbedex.Plugins.Core.RPC
{
    public class BuildingModelSelection
    {
        private string _buildingModelExternalId;
        private bool _showMsgBox;
        private string _message;
        private string _title;


        [DataMember(IsRequired = false)]
        public string BuildingModelExternalId
        {
            get { return _buildingModelExternalId; }
            set { _buildingModelExternalId = value; }
        }

        /// <summary>
        /// This is a plain bool, so it reads false until set.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowMsgBox
        {
            get { return _showMsgBox; }
            set { _showMsgBox = value; }
        }

        /// <summary>
        /// The property name DisplayMessage differs from its field _message, and the property name
        /// is the one that is serialized.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DisplayMessage
        {
            get { return _message; }
            set { _message = value; }
        }

        [DataMember(IsRequired = false)]
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

    }


}
