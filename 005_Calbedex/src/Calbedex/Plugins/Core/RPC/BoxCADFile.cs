/*
 * Carries one file's details: names, external and numeric IDs, version, model flag, asset type,
 * property list, status choices and a path, each behind a plain getter and setter. Five members
 * carry DataMember(IsRequired = false), marking them as optional in serialized data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFile
    {
        /// <summary>
        /// The empty-string initializers make Name, ExistingBoxName, ExternalID, Version and
        /// AssetTypeName read "" rather than null until set.
        /// </summary>
        private string _name = string.Empty;
        private string _existingName = string.Empty;
        private string _externalID = string.Empty;
        /// <summary>
        /// The IDs are nullable, so an unset ID stays null, apart from any assigned value.
        /// </summary>
        private RPCLong? _masterID;
        private RPCLong? _areaFileID;
        private RPCLong? _folderID;
        private string _version = string.Empty;
        private bool _modelFile;
        private string _assetTypeName = string.Empty;
        /// <summary>
        /// No initializer, so Properties is null until assigned rather than an empty list.
        /// </summary>
        private List<BoxCADProperty> _properties;
        /// <summary>
        /// StatusCodeRequired, SelectableStatusKeyValues and SelectedStatusID are stored
        /// independently; nothing here ties the selected ID to the selectable list.
        /// </summary>
        private bool _statusCodeRequired;
        private List<KeyValueRPC_IDString> _selectableStatusKeyValues;
        private RPCLong? _selectedStatusID;
        /// <summary>
        /// The only string field without an initializer, so Path reads null until set.
        /// </summary>
        private string _path;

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

        /// <summary>
        /// The backing field is _existingName, but serialized data uses the property name
        /// ExistingBoxName.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName
        {
            get
            {
                return _existingName;
            }
            set
            {
                this._existingName = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return _externalID;
            }
            set
            {
                this._externalID = value;
            }
        }

        public RPCLong? MasterID
        {
            get
            {
                return _masterID;
            }
            set
            {
                this._masterID = value;
            }
        }

        [DataMember(IsRequired = false)]
        public RPCLong? AreaFileID
        {
            get
            {
                return _areaFileID;
            }
            set
            {
                this._areaFileID = value;
            }
        }

        public RPCLong? FolderID
        {
            get
            {
                return _folderID;
            }
            set
            {
                this._folderID = value;
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                this._version = value;
            }
        }

        public bool ModelFile
        {
            get
            {
                return _modelFile;
            }
            set
            {
                this._modelFile = value;
            }
        }

        public string AssetTypeName
        {
            get
            {
                return _assetTypeName;
            }
            set
            {
                this._assetTypeName = value;
            }
        }

        public List<BoxCADProperty> Properties
        {
            get
            {
                return _properties;
            }
            set
            {
                this._properties = value;
            }
        }

        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired
        {
            get
            {
                return _statusCodeRequired;
            }
            set
            {
                this._statusCodeRequired = value;
            }
        }


        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues
        {
            get
            {
                return _selectableStatusKeyValues;
            }
            set
            {
                this._selectableStatusKeyValues = value;
            }
        }

        [DataMember(IsRequired = false)]
        public RPCLong? SelectedStatusID
        {
            get
            {
                return _selectedStatusID;
            }
            set
            {
                this._selectedStatusID = value;
            }
        }

        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                this._path = value;
            }
        }
    }
}
