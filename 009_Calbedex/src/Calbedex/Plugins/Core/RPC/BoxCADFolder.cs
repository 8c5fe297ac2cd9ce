/*
 * Describes one folder for RPC transfer as plain properties over private fields, with no logic
 * between them. ID is a non-nullable lu while ParentID is nullable, so a folder can carry no
 * parent value. The two metadata lists hold lu values and are stored and returned as the same
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFolder
    {
        private lu id;

        private string name;

        private System.Nullable<lu> parentID;

        /// <summary>
        /// This flag defaults to false, so a folder built without setting it reports no write
        /// permission.
        /// </summary>
        private bool hasWritePermission;

        private List<lu> requiredDrawingMetadata;

        private List<lu> requiredModelMetadata;

        public lu ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public System.Nullable<lu> ParentID
        {
            get
            {
                return parentID;
            }

            set
            {
                parentID = value;
            }
        }

        public bool HasWritePermission
        {
            get
            {
                return hasWritePermission;
            }

            set
            {
                hasWritePermission = value;
            }
        }

        /// <summary>
        /// Both metadata lists are marked DataMember(IsRequired = false), so input without them can
        /// leave these lists null. Code reading them can meet null as well as empty lists.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<lu> RequiredDrawingMetadata
        {
            get
            {
                return requiredDrawingMetadata;
            }

            set
            {
                requiredDrawingMetadata = value;
            }
        }

        [DataMember(IsRequired = false)]
        public List<lu> RequiredModelMetadata
        {
            get
            {
                return requiredModelMetadata;
            }

            set
            {
                requiredModelMetadata = value;
            }
        }
    }
}
