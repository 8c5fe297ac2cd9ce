/*
 * Describes one file through its name, path, version, several ids, asset type, status choices and
 * a list of properties. Each property reads and writes only its own backing field, so related
 * members such as SelectedStatusID and StatusDropdown, or AssetTypeName and AssetTypeDropdown, are
 * not kept in step here. Five members are marked optional for data contract serialization. There
 * is no constructor, so every reference member starts null and every flag starts false.
 */
using System;
using System.IO;

namespace Calbedex.Plugins.Core.RPC
{

    public class CAD_BoxFile
    {
        private string name;

        private string existingBoxName;

        private string externalId;

        /// <summary>
        /// Nullable, so null stands for no id, which is distinct from any id that has been set; the
        /// same holds for areaFileId, folderId and selectedStatusId.
        /// </summary>
        private System.Nullable<wt> masterId;

        private System.Nullable<wt> areaFileId;

        private System.Nullable<wt> folderId;

        private string version;

        private bool modelFile;

        private string assetTypeName;

        /// <summary>
        /// Starts null, so callers must assign a list before adding to it; the getter hands out
        /// this same list, and changes made through it change this object.
        /// </summary>
        private System.Collections.Generic.List<CAD_BoxProperty> properties;

        private bool statusCodeRequired;

        private System.Collections.Generic.List<KeyValueRPC_IDString> selectableStatusKeyValues;

        private System.Nullable<wt> selectedStatusId;

        private string path;

        private CAD_Dropdown assetTypeDropdown;

        private CAD_Dropdown statusDropdown;

        //
        //Summary:
        //    The name of the file.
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
        /// Marked as not required, so serialized data that lacks this member is still accepted and
        /// the property is left at its default.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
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
                return externalId;
            }
            set
            {
                externalId = value;
            }
        }

        public System.Nullable<wt> MasterID
        {
            get
            {
                return masterId;
            }
            set
            {
                masterId = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<wt> AreaFileID
        {
            get
            {
                return areaFileId;
            }
            set
            {
                areaFileId = value;
            }
        }

        public System.Nullable<wt> FolderID
        {
            get
            {
                return folderId;
            }
            set
            {
                folderId = value;
            }
        }

        /// <summary>
        /// Kept as free text; nothing here parses or compares versions.
        /// </summary>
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
        /// Optional like the other attributed members; when it is missing, it reads false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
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
        /// Not checked against SelectedStatusID, so a selected id that does not appear among these
        /// pairs is still stored as given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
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

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<wt> SelectedStatusID
        {
            get
            {
                return selectedStatusId;
            }
            set
            {
                selectedStatusId = value;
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

        /// <summary>
        /// Held by reference, so one dropdown instance can be shared with other objects, and edits
        /// to it show wherever it is held.
        /// </summary>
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
