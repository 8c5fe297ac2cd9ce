/*
 * A data holder for one file, with no behaviour: identifiers, version, model flag, asset type,
 * properties, status choice, path and two dropdowns, each a get/set property over a private field
 * with no checks. The nullable int identifiers keep "not set" (null) apart from 0. The lists and
 * dropdowns are held by reference, so the getter returns the same instance the caller set, and
 * changes made through it show up here. A new instance starts with every reference null and both
 * flags false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class CAD_BoxFile
    {
        private string name;
        private string existingBoxName;

        private string externalID;
        /// <summary>
        /// Nullable, so a missing id reads null rather than 0; callers must test HasValue before
        /// using Value.
        /// </summary>
        private int? masterID;
        private int? areaFileID;
        private int? folderID;
        private string version;
        /// <summary>
        /// Starts false on a new instance; nothing here links it to AssetTypeName or Properties.
        /// </summary>
        private bool modelFile;

        private string assetTypeName;

        /// <summary>
        /// Null until assigned, because no list is created here, so enumerating it unchecked can
        /// throw.
        /// </summary>
        private List<CAD_BoxProperty> properties;

        private bool statusCodeRequired;
        /// <summary>
        /// Options for the status choice; SelectedStatusID is not checked against this list, so it
        /// may hold a key that is not in it, or a value while the list is null.
        /// </summary>
        private List<KeyValueIntString> selectableStatusKeyValues;
        private int? selectedStatusID;

        private string path;

        private CAD_Dropdown assetTypeDropdown;
        private CAD_Dropdown statusDropdown;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
               
        /// <summary>
        /// Marked optional for serialization (IsRequired = false), so a payload may leave it out
        /// and the field keeps its default of null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName
        {
            get { return existingBoxName; }
            set { existingBoxName = value; }
        }        

        public string ExternalID
        {
            get { return externalID; }
            set { externalID = value; }
        }
        public int? MasterID
        {
            get { return masterID; }
            set { masterID = value; }
        }

        [DataMember(IsRequired = false)]
        public int? AreaFileID
        {
            get { return areaFileID; }
            set { areaFileID = value; }
        }
        public int? FolderID
        {
            get { return folderID; }
            set { folderID = value; }
        }       

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public bool ModelFile
        {
            get { return modelFile; }
            set { modelFile = value; }
        }       

        public string AssetTypeName
        {
            get { return assetTypeName; }
            set { assetTypeName = value; }
        }

        public List<CAD_BoxProperty> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        /// <summary>
        /// Optional member; when it is absent the flag keeps its default of false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired
        {
            get { return statusCodeRequired; }
            set { statusCodeRequired = value; }
        }

        [DataMember(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues
        {
            get { return selectableStatusKeyValues; }
            set { selectableStatusKeyValues = value; }
        }

        [DataMember(IsRequired = false)]
        public int? SelectedStatusID
        {
            get { return selectedStatusID; }
            set { selectedStatusID = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public CAD_Dropdown AssetTypeDropdown
        {
            get { return assetTypeDropdown; }
            set { assetTypeDropdown = value; }
        }

        public CAD_Dropdown StatusDropdown
        {
            get { return statusDropdown; }
            set { statusDropdown = value; }
        }

    }
}
