/*
 * Describes one file in a box as exchanged over RPC: its names, external ID, nullable master,
 * area-file and folder IDs, version, model-file flag, asset type, properties, path, and status.
 * Status is carried two ways: as a list of ID/string pairs with a selected ID, and as a
 * CAD_Dropdown next to the asset-type dropdown. Nothing here keeps the two forms in step, so code
 * that changes one must update the other itself if both are read. Each property reads or writes
 * its field directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxFile
    {
        private string _name;
        private string _existingBoxName;
        private string _externalID;
        private Int64? _masterID;
        private Int64? _areaFileID;
        private Int64? _folderID;
        private string _version;
        private bool _modelFile;
        private string _assetTypeName;
        /// <summary>
        /// Holds per-file property values of the same type as the shared property list in
        /// CAD_BoxUploadData. It stays null until assigned.
        /// </summary>
        private List<CAD_BoxProperty> _properties;        
        /// <summary>
        /// This is a plain bool, so it reads false when never set.
        /// </summary>
        private bool _statusCodeRequired;
        private List<KeyValueRPC_IDString> _selectableStatusKeyValues;
        /// <summary>
        /// Nothing here checks this ID against the selectable status list, and it stays null until
        /// set.
        /// </summary>
        private Int64? _selectedStatusID;        
        private string _path;
        /// <summary>
        /// Neither dropdown is created by this class, so both start null.
        /// </summary>
        private CAD_Dropdown _assetTypeDropdown;
        private CAD_Dropdown _statusDropdown;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember(IsRequired=false)]
        public string ExistingBoxName
        {
            get { return _existingBoxName; }
            set { _existingBoxName = value; }
        }

        [DataMember]
        public string ExternalID
        {
            get { return _externalID; }
            set { _externalID = value; }
        }

        [DataMember]
        public Int64? MasterID
        {
            get { return _masterID; }
            set { _masterID = value; }
        }

        [DataMember(IsRequired=false)]
        public Int64? AreaFileID
        {
            get { return _areaFileID; }
            set { _areaFileID = value; }
        }

        [DataMember]
        public Int64? FolderID
        {
            get { return _folderID; }
            set { _folderID = value; }
        }

        [DataMember]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

        [DataMember]
        public bool ModelFile
        {
            get { return _modelFile; }
            set { _modelFile = value; }
        }

        [DataMember]
        public string AssetTypeName
        {
            get { return _assetTypeName; }
            set { _assetTypeName = value; }
        }

        [DataMember]
        public List<CAD_BoxProperty> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        [DataMember(IsRequired=false)]
        public bool StatusCodeRequired
        {
            get { return _statusCodeRequired; }
            set { _statusCodeRequired = value; }
        }

        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues
        {
            get { return _selectableStatusKeyValues; }
            set { _selectableStatusKeyValues = value; }
        }

        [DataMember(IsRequired = false)]
        public Int64? SelectedStatusID
        {
            get { return _selectedStatusID; }
            set { _selectedStatusID = value; }
        }



        [DataMember]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }


       

        [DataMember]
        public CAD_Dropdown AssetTypeDropdown
        {
            get { return _assetTypeDropdown; }
            set { _assetTypeDropdown = value; }
        }

        [DataMember]
        public CAD_Dropdown StatusDropdown
        {
            get { return _statusDropdown; }
            set { _statusDropdown = value; }
        }

        
    }



}
