/*
 * Holds the data for one file as a plain property bag: each property reads and writes its own
 * private field, with no checks, defaults or conversions. The lists of BoxCADProperty and
 * KeyValueRPC_IDString items are held by reference, so a caller that changes a list returned by a
 * getter changes this object's list too. The nullable long IDs stay null until set, which keeps
 * "not set" apart from zero. Five members carry DataMember with IsRequired=false, which declares
 * them optional for data-contract serialization; the rest carry no attribute.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFile
    {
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
        private string _existingBoxName;
        /// <summary>
        /// Optional under data-contract serialization; the string stays null when it is never set.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired=false)]
        public string ExistingBoxName
        {
            get
            {
                return this._existingBoxName;
            }
            set
            {
                this._existingBoxName = value;
            }
        }
        private string _externalID;
        public string ExternalID
        {
            get
            {
                return this._externalID;
            }
            set
            {
                this._externalID = value;
            }
        }
        private System.Nullable<long> _masterID;
        public System.Nullable<long> MasterID
        {
            get
            {
                return this._masterID;
            }
            set
            {
                this._masterID = value;
            }
        }
        private System.Nullable<long> _boxAreaFileID;
        /// <summary>
        /// AreaFileID reads and writes _boxAreaFileID, so a search for the property name will not
        /// find its backing field.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.Nullable<long> AreaFileID
        {
            get
            {
                return this._boxAreaFileID;
            }
            set
            {
                this._boxAreaFileID = value;
            }
        }
        private System.Nullable<long> _folderID;
        /// <summary>
        /// Nothing here ties FolderID to any BoxCADFolder.ID; whether they match is up to the code
        /// that fills both.
        /// </summary>
        public System.Nullable<long> FolderID
        {
            get
            {
                return this._folderID;
            }
            set
            {
                this._folderID = value;
            }
        }
        private string _version;
        public string Version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }
        /// <summary>
        /// Reads false until set, so a file that is never marked counts as not a model file.
        /// </summary>
        private bool _modelFile;
        public bool ModelFile
        {
            get
            {
                return this._modelFile;
            }
            set
            {
                this._modelFile = value;
            }
        }
        private string _assetTypeName;
        public string AssetTypeName
        {
            get
            {
                return this._assetTypeName;
            }
            set
            {
                this._assetTypeName = value;
            }
        }
        /// <summary>
        /// Starts null, and the getter hands back the same list instance rather than a copy.
        /// </summary>
        private System.Collections.Generic.List<RPC.BoxCADProperty> _properties;
        public System.Collections.Generic.List<RPC.BoxCADProperty> Properties
        {
            get
            {
                return this._properties;
            }
            set
            {
                this._properties = value;
            }
        }
        /// <summary>
        /// A bool member reads false unless it is set, so leaving it unset has the same effect as
        /// setting false.
        /// </summary>
        private bool _statusCodeRequired;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool StatusCodeRequired
        {
            get
            {
                return this._statusCodeRequired;
            }
            set
            {
                this._statusCodeRequired = value;
            }
        }
        private System.Collections.Generic.List<RPC.KeyValueRPC_IDString> _selectableStatusKeyValues;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.Collections.Generic.List<RPC.KeyValueRPC_IDString> SelectableStatusKeyValues
        {
            get
            {
                return this._selectableStatusKeyValues;
            }
            set
            {
                this._selectableStatusKeyValues = value;
            }
        }
        /// <summary>
        /// Null until set, and nothing here checks it against the IDs in SelectableStatusKeyValues.
        /// </summary>
        private System.Nullable<long> _selectedStatusID;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.Nullable<long> SelectedStatusID
        {
            get
            {
                return this._selectedStatusID;
            }
            set
            {
                this._selectedStatusID = value;
            }
        }
        private string _path;
        public string Path
        {
            get
            {
                return this._path;
            }
            set
            {
                this._path = value;
            }
        }
    }
}
