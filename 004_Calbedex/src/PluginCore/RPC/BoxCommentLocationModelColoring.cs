/*
 * Links one component, identified by AuthoringToolID and IfcGuid, to a Color string. The
 * properties store values without checking their format.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC {
    /// <summary>
    /// Element: coloring
    /// Contains a list of component elements to be colored.
    /// </summary>
    public class BoxCommentLocationModelColoring {
        private string _AuthoringToolID;
        private string _IfcGuid;
        private string _Color;

        /// <summary>
        /// Only AuthoringToolID carries DataMember(IsRequired = false); IfcGuid and Color have no
        /// such marking.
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

        public string Color {
            get { return _Color; }
            set { _Color = value; }
        }
    }
}
