/*
 * Describes one folder: its ID, name, optional parent ID and write permission, plus two lists of
 * identifiers required as drawing and model metadata. The two lists are marked as not required and
 * stay null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFolder
    {
        private STNETGUID _ID;
        private string _Name;
        /// <summary>
        /// Nullable, so a folder can be recorded without any parent.
        /// </summary>
        private STNETGUID? _ParentID;
        private bool _HasWritePermission;
        /// <summary>
        /// The element type is the identifier type; no list is created here.
        /// </summary>
        private List<STNETGUID> _RequiredDrawingMetadata;
        private List<STNETGUID> _RequiredModelMetadata;

        public STNETGUID ID { get => _ID; set => _ID = value; }
        public string Name { get => _Name; set => _Name = value; }
        public STNETGUID? ParentID { get => _ParentID; set => _ParentID = value; }
        // indicates whether the user can write to this folder; false means the user can read only
        public bool HasWritePermission { get => _HasWritePermission; set => _HasWritePermission = value; }
        [DataMember(IsRequired = false)]
        public List<STNETGUID> RequiredDrawingMetadata { get => _RequiredDrawingMetadata; set => _RequiredDrawingMetadata = value; }
        [DataMember(IsRequired = false)]
        public List<STNETGUID> RequiredModelMetadata { get => _RequiredModelMetadata; set => _RequiredModelMetadata = value; }
    }
}
