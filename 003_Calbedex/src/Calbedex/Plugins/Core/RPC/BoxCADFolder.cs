/*
 * Describes one folder as a property bag whose getters and setters pass values straight to private
 * fields. ID is a plain long and reads 0 until set, while ParentID is nullable and stays null
 * until set. The two metadata lists start null, are declared optional for data-contract
 * serialization, and are shared by reference with any caller of their getters.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFolder
    {
        private long _id;
        public long ID
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        private string _name;
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        /// <summary>
        /// Nothing here checks that ParentID points at another folder or that it differs from ID.
        /// </summary>
        private System.Nullable<long> _parentID;
        public System.Nullable<long> ParentID
        {
            get
            {
                return this._parentID;
            }
            set
            {
                this._parentID = value;
            }
        }
        /// <summary>
        /// Reads false until set, so a folder whose permission is never filled in reports no write
        /// permission.
        /// </summary>
        private bool _hasWritePermission;
        public bool HasWritePermission
        {
            get
            {
                return this._hasWritePermission;
            }
            set
            {
                this._hasWritePermission = value;
            }
        }
        private System.Collections.Generic.List<long> _requiredDrawingMetadata;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.Collections.Generic.List<long> RequiredDrawingMetadata
        {
            get
            {
                return this._requiredDrawingMetadata;
            }
            set
            {
                this._requiredDrawingMetadata = value;
            }
        }
        private System.Collections.Generic.List<long> _requiredModelMetadata;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.Collections.Generic.List<long> RequiredModelMetadata
        {
            get
            {
                return this._requiredModelMetadata;
            }
            set
            {
                this._requiredModelMetadata = value;
            }
        }
    }
}
