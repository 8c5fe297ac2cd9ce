/*
 * Stores the values of one file record as private fields behind get/set properties that hold no
 * checks, conversion or other logic, so whatever a caller assigns is returned unchanged. No
 * constructor sets anything, so the strings, both lists and both dropdowns read null until
 * assigned, and the bool members start false. The lists and dropdowns are stored by reference, so
 * a caller that keeps the list it assigned sees changes made through the property, and the
 * reverse.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxFile
    {
        private string name;
        private string existingBoxName;
        private string externalID;
        /// <summary>
        /// MasterID, AreaFileID and FolderID are nullable, so null marks an ID that has not been
        /// set; nothing here links one ID to another.
        /// </summary>
        private System.Nullable<lu> masterID;
        private System.Nullable<lu> areaFileID;
        private System.Nullable<lu> folderID;
        private string version;
        private bool modelFile;
        private string assetTypeName;
        /// <summary>
        /// The list is never created here, so Properties returns null until one is assigned;
        /// callers must assign a list before adding items, or check for null.
        /// </summary>
        private System.Collections.Generic.List<CAD_BoxProperty> properties;
        /// <summary>
        /// Nothing here checks that SelectedStatusID appears in SelectableStatusKeyValues, or that
        /// a status is chosen when StatusCodeRequired is true.
        /// </summary>
        private bool statusCodeRequired;
        private System.Collections.Generic.List<KeyValueRPC_IDString> selectableStatusKeyValues;
        private System.Nullable<lu> selectedStatusID;
        private string path;
        /// <summary>
        /// These dropdowns are separate objects from the status key list and the selected ID, and
        /// setting one does not update the others.
        /// </summary>
        private CAD_Dropdown assetTypeDropdown;
        private CAD_Dropdown statusDropdown;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        /// <summary>
        /// IsRequired = false marks this member as optional for data-contract serialization, so a
        /// message may omit it, and the property then keeps its default, null here.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string ExistingBoxName
        {
            get
            {
                return existingBoxName;
            }
            set
            {
                existingBoxName = value;
            }
        }
        public string ExternalID
        {
            get
            {
                return externalID;
            }
            set
            {
                externalID = value;
            }
        }
        public System.Nullable<lu> MasterID
        {
            get
            {
                return masterID;
            }
            set
            {
                masterID = value;
            }
        }
        /// <summary>
        /// Optional in a serialized message like ExistingBoxName; when it is omitted the ID stays
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public System.Nullable<lu> AreaFileID
        {
            get
            {
                return areaFileID;
            }
            set
            {
                areaFileID = value;
            }
        }
        public System.Nullable<lu> FolderID
        {
            get
            {
                return folderID;
            }
            set
            {
                folderID = value;
            }
        }
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
        public bool ModelFile
        {
            get
            {
                return modelFile;
            }
            set
            {
                modelFile = value;
            }
        }
        public string AssetTypeName
        {
            get
            {
                return assetTypeName;
            }
            set
            {
                assetTypeName = value;
            }
        }
        public System.Collections.Generic.List<CAD_BoxProperty> Properties
        {
            get
            {
                return properties;
            }
            set
            {
                properties = value;
            }
        }
        /// <summary>
        /// Optional when serialized; if it is omitted the flag reads false.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool StatusCodeRequired
        {
            get
            {
                return statusCodeRequired;
            }
            set
            {
                statusCodeRequired = value;
            }
        }
        /// <summary>
        /// Optional; an omitted list stays null rather than becoming an empty list.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public System.Collections.Generic.List<KeyValueRPC_IDString> SelectableStatusKeyValues
        {
            get
            {
                return selectableStatusKeyValues;
            }
            set
            {
                selectableStatusKeyValues = value;
            }
        }
        /// <summary>
        /// Optional; an omitted selection stays null, the same state as no status chosen.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public System.Nullable<lu> SelectedStatusID
        {
            get
            {
                return selectedStatusID;
            }
            set
            {
                selectedStatusID = value;
            }
        }
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }
        public CAD_Dropdown AssetTypeDropdown
        {
            get
            {
                return assetTypeDropdown;
            }
            set
            {
                assetTypeDropdown = value;
            }
        }
        public CAD_Dropdown StatusDropdown
        {
            get
            {
                return statusDropdown;
            }
            set
            {
                statusDropdown = value;
            }
        }
    }
}
