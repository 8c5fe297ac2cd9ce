using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    /// <summary>
    /// Plain data holder for one file to upload; every property is a bare field wrapper with no
    /// checks, so null or empty values pass through unchanged.
    /// </summary>
    public class CAD_BoxFile
    {
        private string _name;
        /// <summary>
        /// Name of the file with extension
        /// </summary>
        public string Name { get { return _name; } set { _name = value; } }

        private string _existingBoxName;
        /// <summary>
        /// IsRequired = false lets a data contract reader accept a message without this member,
        /// leaving the field null instead of failing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string ExistingBoxName { get { return _existingBoxName; } set { _existingBoxName = value; } }

        private string _externalID;
        public string ExternalID { get { return _externalID; } set { _externalID = value; } }

        /// <summary>
        /// Null means the file has no master ID yet, so a null here separates a new file from an
        /// update.
        /// </summary>
        private int? _masterID;
        /// <summary>
        /// Master ID of the file if it already exists in box. Useful for updating files
        /// </summary>
        public int? MasterID { get { return _masterID; } set { _masterID = value; } }

        private int? _areaFileID;
        /// <summary>
        /// Marked not required so a message without it deserializes with the field left null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public int? AreaFileID { get { return _areaFileID; } set { _areaFileID = value; } }

        private int? _folderID;
        public int? FolderID { get { return _folderID; } set { _folderID = value; } }

        /// <summary>
        /// Kept as a string, so nothing here checks that the value really follows the Major.minor
        /// form.
        /// </summary>
        private string _version;
        /// <summary>
        /// Version number in form of Major.minor format
        /// </summary>
        public string Version { get { return _version; } set { _version = value; } }

        private bool _modelFile;
        public bool ModelFile { get { return _modelFile; } set { _modelFile = value; } }

        private string _assetTypeName;
        /// <summary>
        /// Asset type of the file.
        /// </summary>
        public string AssetTypeName { get { return _assetTypeName; } set { _assetTypeName = value; } }

        /// <summary>
        /// The list is never created here; it stays null until assigned, so callers must check
        /// before adding or looping.
        /// </summary>
        private List<CAD_BoxProperty> _properties;
        /// <summary>
        /// Properties that are associated to the file for upload
        /// </summary>
        public List<CAD_BoxProperty> Properties { get { return _properties; } set { _properties = value; } }

        private bool _StatusCodeRequired;
        /// <summary>
        /// An absent member deserializes as false, the bool default.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public bool StatusCodeRequired { get { return _StatusCodeRequired; } set { _StatusCodeRequired = value; } }

        private List<KeyValueIntString> _selectableStatusKeyValues;
        /// <summary>
        /// The choices offered for SelectedStatusID; nothing here ties the selected ID to one of
        /// these keys.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues { get { return _selectableStatusKeyValues; } set { _selectableStatusKeyValues = value; } }

        private int? _selectedStatusID;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public int? SelectedStatusID { get { return _selectedStatusID; } set { _selectedStatusID = value; } }

        private string _path;
        /// <summary>
        /// Path to the file on the local computer for upload
        /// </summary>
        public string Path { get { return _path; } set { _path = value; } }

        private CAD_Dropdown _assetTypeDropdown;
        public CAD_Dropdown AssetTypeDropdown { get { return _assetTypeDropdown; } set { _assetTypeDropdown = value; } }

        private CAD_Dropdown _statusDropdown;
        public CAD_Dropdown StatusDropdown { get { return _statusDropdown; } set { _statusDropdown = value; } }
    }
}
