using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace PluginCore.RPC
{
    /// <summary>
    /// Reference to one model element by up to three identifiers. Nothing here requires any of them
    /// to be set.
    /// </summary>
    public class BoxCommentLocationModelComponent
    {
        private string authoringToolID;
        private string ifcGuid;
        private string uniqueID;

        /// <summary>
        /// Optional. When it is absent this stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string AuthoringToolID
        {
            get
            {
                return authoringToolID;
            }

            set
            {
                authoringToolID = value;
            }
        }

        public string IfcGuid
        {
            get
            {
                return ifcGuid;
            }

            set
            {
                ifcGuid = value;
            }
        }

        public string UniqueID
        {
            get
            {
                return uniqueID;
            }

            set
            {
                uniqueID = value;
            }
        }
    }
}
