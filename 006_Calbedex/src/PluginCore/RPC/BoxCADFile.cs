/*
 * Describes one file as plain get/set properties: names, external and master IDs, area and folder
 * IDs, version, a model-file flag, an asset type name, a list of properties, status choices and a
 * path. Five members carry DataMemberAttribute with IsRequired = false, marking them as optional
 * for a serializer that reads those attributes, while the rest carry no attribute. The class
 * stores whatever it is given and checks no relation between fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCADFile
    {
        string name;
        string existingBoxName;
        string externalID;
        /// <summary>
        /// MasterID, AreaFileID and FolderID are nullable and start as null, so a file can be
        /// described before any of these IDs exist, and null stays distinct from 0.
        /// </summary>
        System.Nullable<int> masterID;
        System.Nullable<int> areaFileID;
        System.Nullable<int> folderID;
        string version;
        /// <summary>
        /// Starts false, so a file counts as not a model file unless a caller sets it.
        /// </summary>
        bool modelFile;
        string assetTypeName;
        /// <summary>
        /// Both lists start as null rather than empty; their getters return the stored list itself,
        /// so callers must check for null, and any changes they make are shared with this object.
        /// </summary>
        List<BoxCADProperty> properties;
        bool statusCodeRequired;
        List<KeyValueIntString> selectableStatusKeyValues;
        System.Nullable<int> selectedStatusID;
        string path;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        /// <summary>
        /// IsRequired = false lets input that omits this member still be read, leaving the property
        /// at its default of null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string ExistingBoxName
        {
            get
            {
                return this.existingBoxName;
            }
            set
            {
                this.existingBoxName = value;
            }
        }
        public string ExternalID
        {
            get
            {
                return this.externalID;
            }
            set
            {
                this.externalID = value;
            }
        }
        public System.Nullable<int> MasterID
        {
            get
            {
                return this.masterID;
            }
            set
            {
                this.masterID = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> AreaFileID
        {
            get
            {
                return this.areaFileID;
            }
            set
            {
                this.areaFileID = value;
            }
        }
        public System.Nullable<int> FolderID
        {
            get
            {
                return this.folderID;
            }
            set
            {
                this.folderID = value;
            }
        }
        public string Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }
        public bool ModelFile
        {
            get
            {
                return this.modelFile;
            }
            set
            {
                this.modelFile = value;
            }
        }
        public string AssetTypeName
        {
            get
            {
                return this.assetTypeName;
            }
            set
            {
                this.assetTypeName = value;
            }
        }
        public List<BoxCADProperty> Properties
        {
            get
            {
                return this.properties;
            }
            set
            {
                this.properties = value;
            }
        }
        /// <summary>
        /// Nothing in this class ties the three status members together: a true StatusCodeRequired
        /// does not force SelectedStatusID to be set, and SelectedStatusID need not match any entry
        /// in SelectableStatusKeyValues.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public bool StatusCodeRequired
        {
            get
            {
                return this.statusCodeRequired;
            }
            set
            {
                this.statusCodeRequired = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues
        {
            get
            {
                return this.selectableStatusKeyValues;
            }
            set
            {
                this.selectableStatusKeyValues = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> SelectedStatusID
        {
            get
            {
                return this.selectedStatusID;
            }
            set
            {
                this.selectedStatusID = value;
            }
        }
        public string Path
        {
            get
            {
                return this.path;
            }
            set
            {
                this.path = value;
            }
        }
    }
}
