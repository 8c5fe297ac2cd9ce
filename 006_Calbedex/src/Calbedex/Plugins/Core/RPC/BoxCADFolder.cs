/*
 * Data holder for one folder: its id, its name, an optional parent id, a write-permission flag,
 * and two optional id lists under the names RequiredDrawingMetadata and RequiredModelMetadata.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFolder
    {
        private EntityId _ID;

        private string _Name;

        /// <summary>
        /// Null when no parent is set, unlike ID, which is a non-nullable value.
        /// </summary>
        private EntityId? _ParentID;

        /// <summary>
        /// Defaults to false until assigned.
        /// </summary>
        private bool _HasWritePermission;

        private List<EntityId> _RequiredDrawingMetadata;

        private List<EntityId> _RequiredModelMetadata;

        public EntityId ID
        {
            get {return _ID;}
            set {_ID = value;}
        }

        public string Name
        {
            get {return _Name;}
            set {_Name = value;}
        }

        public EntityId? ParentID
        {
            get {return _ParentID;}
            set {_ParentID = value;}
        }

        public bool HasWritePermission
        {
            get {return _HasWritePermission;}
            set {_HasWritePermission = value;}
        }

        /// <summary>
        /// Both lists are marked optional and stay null unless assigned.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<EntityId> RequiredDrawingMetadata
        {
            get {return _RequiredDrawingMetadata;}
            set {_RequiredDrawingMetadata = value;}
        }

        [DataMember(IsRequired = false)]
        public List<EntityId> RequiredModelMetadata
        {
            get {return _RequiredModelMetadata;}
            set {_RequiredModelMetadata = value;}
        }
    }
}
