/*
 * Holds one file entry for an RPC exchange: a name, an existing name, external, master, area-file
 * and folder IDs, a version, a model flag, an asset type, a list of BoxCADProperty values, status
 * options and a path. Every property passes straight through to its backing field with no checks,
 * so nulls, empty strings and shared list references arrive unchanged. Five properties carry
 * DataMember(IsRequired = false), so a payload may omit them. Instances travel inside
 * BoxCADUploadData.Files.
 */
using Autodesk.Navisworks.Api.DocumentParts;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFile
    {
        private string _name;

        private string _existingBoxName;

        private string _externalID;

        /// <summary>
        /// Nullable, like the other IDs here, so an unset ID stays null rather than reading as 0,
        /// and callers must tell the two apart.
        /// </summary>
        private int? _masterID;

        private int? _areaFileID;

        private int? _folderID;

        private string _version;

        private bool _modelFile;

        private string _assetTypeName;

        /// <summary>
        /// Null until assigned; the setter keeps the caller's list instance, not a copy, so later
        /// edits to that list show through Properties.
        /// </summary>
        private List<BoxCADProperty> _properties;

        private bool _statusCodeRequired;

        /// <summary>
        /// Nothing ties _selectedStatusID to an entry of this list; the two are set independently
        /// and may disagree.
        /// </summary>
        private List<KeyValueRPC_IDString> _selectableStatusKeyValues;

        private int? _selectedStatusID;

        private string _path;

        public string Name
        {
            get => _name;

            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Flagged optional for data contract serialization; when a payload leaves it out, it keeps
        /// its default of null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName
        {
            get => _existingBoxName;

            set
            {
                _existingBoxName = value;
            }
        }

        public string ExternalID
        {
            get => _externalID;

            set
            {
                _externalID = value;
            }
        }

        public int? MasterID
        {
            get => _masterID;

            set
            {
                _masterID = value;
            }
        }

        [DataMember(IsRequired = false)]
        public int? AreaFileID { get => _areaFileID; set => _areaFileID = value; }

        public int? FolderID
        {
            get => _folderID;

            set
            {
                _folderID = value;
            }
        }

        public string Version
        {
            get => _version;

            set
            {
                _version = value;
            }
        }

        public bool ModelFile
        {
            get => _modelFile;

            set
            {
                _modelFile = value;
            }
        }

        public string AssetTypeName
        {
            get => _assetTypeName;

            set
            {
                _assetTypeName = value;
            }
        }

        public List<BoxCADProperty> Properties
        {
            get => _properties;

            set
            {
                _properties = value;
            }
        }

        /// <summary>
        /// Optional in the contract; when absent it reads as false, the default for bool.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired
        {
            get => _statusCodeRequired;

            set
            {
                _statusCodeRequired = value;
            }
        }

        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues
        {
            get => _selectableStatusKeyValues;

            set
            {
                _selectableStatusKeyValues = value;
            }
        }

        [DataMember(IsRequired = false)]
        public int? SelectedStatusID { get => _selectedStatusID; set => _selectedStatusID = value; }

        public string Path
        {
            get => _path;

            set
            {
                _path = value;
            }
        }
    }
}
