/*
 * Identifies one model element by up to three string keys, AuthoringToolID, IfcGuid and UniqueID,
 * each stored as given.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC {
    public class BoxCommentLocationModelComponent {
        private string _AuthoringToolID;
        private string _IfcGuid;
        private string _UniqueID;

        /// <summary>
        /// Of the three keys, only AuthoringToolID is marked optional.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string AuthoringToolID {
            get { return _AuthoringToolID; }
            set { _AuthoringToolID = value; }
        }

        public string IfcGuid {
            get { return _IfcGuid; }
            set { _IfcGuid = value; }
        }

        public string UniqueID {
            get { return _UniqueID; }
            set { _UniqueID = value; }
        }
    }
}
