/*
 * Describes one folder: an ID, a name, an optional parent ID, a write-permission flag and two ID
 * lists, each behind a plain getter and setter with no checks.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFolder
    {
        private RPCLong _ID;
        private string _name;
        /// <summary>
        /// ParentID is nullable while ID is not, so a folder can lack a parent but always holds an
        /// ID value, the default one if never set.
        /// </summary>
        private RPCLong? _parentID;
        private bool _hasWritePermission;
        /// <summary>
        /// Both lists are null until assigned and are marked DataMember(IsRequired = false), so
        /// they may be absent from serialized data.
        /// </summary>
        private List<RPCLong> _requiredDrawingMetadata;
        private List<RPCLong> _requiredModelMetadata;

        public RPCLong ID
        {
            get
            {
                return _ID;
            }
            set
            {
                this._ID = value;
            }
        }
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                this._name = value;
            }
        }
        public RPCLong? ParentID
        {
            get
            {
                return _parentID;
            }
            set
            {
                this._parentID = value;
            }
        }

        public bool HasWritePermission
        {
            get
            {
                return _hasWritePermission;
            }
            set
            {
                this._hasWritePermission = value;
            }
        }

        [DataMember(IsRequired = false)]
        public List<RPCLong> RequiredDrawingMetadata
        {
            get
            {
                return _requiredDrawingMetadata;
            }
            set
            {
                this._requiredDrawingMetadata = value;
            }
        }

        [DataMember(IsRequired = false)]
        public List<RPCLong> RequiredModelMetadata
        {
            get
            {
                return _requiredModelMetadata;
            }
            set
            {
                this._requiredModelMetadata = value;
            }
        }
    }
}
