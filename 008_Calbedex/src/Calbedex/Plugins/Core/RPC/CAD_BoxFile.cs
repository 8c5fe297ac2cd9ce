/*
 * Describes one file for a box upload: its names, IDs, version, model flag, asset type, property
 * list, status choices and path, each as a get/set pair over a private field. Several facts appear
 * in two forms, such as AssetTypeName beside AssetTypeDropdown, and SelectableStatusKeyValues with
 * SelectedStatusID beside StatusDropdown. The class does nothing to keep each pair in step, so
 * whoever fills it must set both sides consistently.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxFile
    {
        private string _Name;
        private string _existingBoxName = null;
        private string _ExternalID;
        /// <summary>
        /// The nullable ID fields start as null, so a file with no master, area file or folder can
        /// be told apart from one whose ID is 0.
        /// </summary>
        private int? _MasterID;
        private int? _AreaFileID;
        private int? _FolderID;
        private string _version;
        private bool _modelFile = false;
        private string _assetTypeName;
        /// <summary>
        /// No list or dropdown is created here. They stay null until assigned, so callers must set
        /// them before adding entries.
        /// </summary>
        private List<CAD_BoxProperty> _properties;
        private bool _statusCodeRequired;
        private List<KeyValueRPC_IDString> _selectableStatusKeyValues;
        private int? _selectedStatusID;
        private string _Path;
        private CAD_Dropdown _assetTypeDropdown;
        private CAD_Dropdown _statusDropdown;

        public string Name { get { return (_Name); } set { _Name = value; } }
        /// <summary>
        /// Only four members carry DataMember(IsRequired = false); the rest have no attribute.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get { return (_existingBoxName); } set { _existingBoxName = value; } }
        public string ExternalID { get { return (_ExternalID); } set { _ExternalID = value; } }
        public int? MasterID { get { return (_MasterID); } set { _MasterID = value; } }
        [DataMember(IsRequired = false)]
        public int? AreaFileID { get { return (_AreaFileID); } set { _AreaFileID = value; } }
        public int? FolderID { get { return (_FolderID); } set { _FolderID = value; } }
        public string Version { get { return (_version); } set { _version = value; } }
        public bool ModelFile { get { return (_modelFile); } set { _modelFile = value; } }
        public string AssetTypeName { get { return (_assetTypeName); } set { _assetTypeName = value; } }
        public List<CAD_BoxProperty> Properties { get { return (_properties); } set { _properties = value; } }
        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get { return (_statusCodeRequired); } set { _statusCodeRequired = value; } }
        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues { get { return (_selectableStatusKeyValues); } set { _selectableStatusKeyValues = value; } }
        [DataMember(IsRequired = false)]
        public int? SelectedStatusID { get { return (_selectedStatusID); } set { _selectedStatusID = value; } }
        public string Path { get { return (_Path); } set { _Path = value; } }
        public CAD_Dropdown AssetTypeDropdown { get { return (_assetTypeDropdown); } set { _assetTypeDropdown = value; } }
        public CAD_Dropdown StatusDropdown { get { return (_statusDropdown); } set { _statusDropdown = value; } }
    }
}
