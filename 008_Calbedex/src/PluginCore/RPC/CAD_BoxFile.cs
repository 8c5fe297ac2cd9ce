/*
 * Holds the data for one file as a mutable record. Each property reads and writes its own private
 * field, with no checks, copying or change notice. It links to CAD_BoxProperty entries through
 * Properties and to two CAD_Dropdown objects. Two pieces of data are stored twice: the asset type
 * as a name and as a dropdown, and the status as an ID and as a dropdown. Nothing in the class
 * keeps the two forms in agreement. Reference and nullable members start as null, so readers must
 * check them before use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// No constructor is declared, so a new instance has every string, list and dropdown null,
    /// every int? null and both bools false. Setters store whatever reference they receive, so two
    /// instances can end up sharing one list.
    /// </summary>
    public class CAD_BoxFile
    {
        private string _name;
        private string _existingBoxFileName;
        private string _externalID;
        /// <summary>
        /// Nullable like AreaFileID and FolderID, so null can mark an unset ID apart from any real
        /// number, including 0.
        /// </summary>
        private int? _masterId;
        private int? _areaFileID;
        private int? _folderID;
        private string _version;
        private bool _modelFile;
        private string _assetTypeName;
        private List<CAD_BoxProperty> _properties;
        private bool _statusCodeRequired;
        private List<KeyValueIntString> _selectableStatusKeyValues;
        private int? _selectedStatusID;
        private string _path;
        private CAD_Dropdown _assetType;
        private CAD_Dropdown _status;

        #region Public Properties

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
        /// IsRequired = false tells a data contract serializer that this member may be missing from
        /// incoming data; the property then keeps its default, which is null here. The public name
        /// ExistingBoxName differs from the field _existingBoxFileName, so anything that maps by
        /// member name sees ExistingBoxName.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName
        {
            get
            {
                return this._existingBoxFileName;
            }
            set
            {
                this._existingBoxFileName = value;
            }
        }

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

        public int? MasterID
        {
            get
            {
                return this._masterId;
            }
            set
            {
                this._masterId = value;
            }
        }

        [DataMember(IsRequired = false)]
        public int? AreaFileID
        {
            get
            {
                return this._areaFileID;
            }
            set
            {
                this._areaFileID = value;
            }
        }

        public int? FolderID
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

        /// <summary>
        /// Kept separately from AssetTypeDropdown, and neither setter updates the other, so code
        /// that changes one must change both if they are to agree.
        /// </summary>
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
        /// The getter hands out the stored list itself, so Add or Remove on the returned list
        /// changes this object. It returns null until a list is set.
        /// </summary>
        public List<CAD_BoxProperty> Properties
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

        [DataMember(IsRequired = false)]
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

        /// <summary>
        /// Nothing here checks that SelectedStatusID is one of the keys in this list, or that the
        /// list is non-null when StatusCodeRequired is true.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues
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

        [DataMember(IsRequired = false)]
        public int? SelectedStatusID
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

        public CAD_Dropdown AssetTypeDropdown
        {
            get
            {
                return this._assetType;
            }
            set
            {
                this._assetType = value;
            }
        }

        /// <summary>
        /// Independent of SelectedStatusID and SelectableStatusKeyValues; the class does not sync
        /// this dropdown's selection with those members.
        /// </summary>
        public CAD_Dropdown StatusDropdown
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }
        #endregion
    }
}
