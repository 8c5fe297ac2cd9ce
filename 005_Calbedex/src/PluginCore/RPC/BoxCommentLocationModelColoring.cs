using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace PluginCore.RPC
{
    /// <summary>
    /// A colour for one element. The element is identified by IfcGuid and, optionally,
    /// AuthoringToolID. Color is a free string and is not parsed here.
    /// </summary>
    public class BoxCommentLocationModelColoring
    {
        private string authoringToolID;
        private string ifcGuid;
        private string color;

        /// <summary>
        /// Optional, so older payloads that identify elements only by IfcGuid still read.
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

        public string Color
        {
            get
            {
                return color;
            }

            set
            {
                color = value;
            }
        }
    }
}
