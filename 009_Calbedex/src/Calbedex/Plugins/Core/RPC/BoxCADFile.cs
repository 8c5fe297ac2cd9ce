/*
 * Holds the data for one file in an RPC exchange. Each member is a plain get/set over a private
 * field, with no checks, conversion or derived values. Nested data is kept by reference:
 * Properties holds BoxCADProperty entries and SelectableStatusKeyValues holds KeyValueRPC_IDString
 * entries, and the getters return those same lists, so edits made through them change this object.
 * Nothing is set at construction, so strings and lists start null, the four nullable lu fields
 * start without a value, and both bool flags start false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFile
    {
        private string name;

        private string existingBoxName;

        private string externalID;

        /// <summary>
        /// MasterID, AreaFileID, FolderID and SelectedStatusID are nullable, so callers must check
        /// HasValue before reading Value. Reading Value on an unset one throws
        /// InvalidOperationException.
        /// </summary>
        private System.Nullable<lu> masterID;

        private System.Nullable<lu> areaFileID;

        private System.Nullable<lu> folderID;

        private string version;

        private bool modelFile;

        private string assetTypeName;

        /// <summary>
        /// The list is stored and returned as the same instance and is never copied. A null list
        /// stays null, and duplicates and order pass through untouched.
        /// </summary>
        private List<BoxCADProperty> properties;

        private bool statusCodeRequired;

        private List<KeyValueRPC_IDString> selectableStatusKeyValues;

        private System.Nullable<lu> selectedStatusID;

        private string path;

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
        /// DataMember(IsRequired = false) marks this member as optional. A data contract serializer
        /// that honors the attribute accepts input without it and leaves the field at its default,
        /// which here is null.
        /// </summary>
        [DataMember(IsRequired = false)]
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
        /// This member is optional under DataMember too; when it is absent, it stays without a
        /// value.
        /// </summary>
        [DataMember(IsRequired = false)]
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

        public List<BoxCADProperty> Properties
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
        /// This member is optional too. When it is missing from input it reads as false, because a
        /// bool has no null state.
        /// </summary>
        [DataMember(IsRequired = false)]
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

        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues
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
        /// This member is optional. The setter takes any value, including one not found among
        /// SelectableStatusKeyValues, because nothing here cross-checks them.
        /// </summary>
        [DataMember(IsRequired = false)]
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
    }
}
