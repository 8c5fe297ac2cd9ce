/*
 * Describes one file as passed through the RPC layer: names, an external ID, optional entity IDs,
 * version and path strings, a model-file flag, an asset type, a list of CAD_BoxProperty values and
 * status data. Every member is a plain property over a private field with no validation, so the
 * object holds whatever the caller last set. Related values sit in separate members that this
 * class never reconciles, such as AssetTypeName beside AssetTypeDropdown and SelectedStatusID
 * beside the status lists. Reference members start as null and the two flags start as false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Calbedex.Webwrapper;
using Calbedex.Webwrapper.BIMCollab.CAD;
using Calbedex.Webwrapper.BIMCollab.Properties;
using Newtonsoft.Json;
using PropertyType = Calbedex.Webwrapper.BIMCollab.Properties.PropertyType;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxFile
    {
        private string name;

        /// <summary>
        /// Stored apart from name; nothing here copies one into the other or compares them.
        /// </summary>
        private string existingBoxName;

        private string externalId;

        private EntityId? masterId;

        private EntityId? areaFileId;

        private EntityId? folderId;

        private string version;

        /// <summary>
        /// ModelFile reads false until a caller sets it.
        /// </summary>
        private bool modelFile;

        private string assetTypeName;

        /// <summary>
        /// Null until assigned; once set, the getter hands back the same list instance, so edits
        /// made through it change this object.
        /// </summary>
        private List<CAD_BoxProperty> properties;

        /// <summary>
        /// Defaults to false. The flag is only stored here, and no setter in this class checks it
        /// against SelectedStatusID.
        /// </summary>
        private bool statusCodeRequired;

        private List<KeyValueRPC_IDString> selectableStatusKeyValues;

        /// <summary>
        /// Not checked against SelectableStatusKeyValues or StatusDropdown, so it may name an ID
        /// that appears in neither.
        /// </summary>
        private EntityId? selectedStatusId;

        private string path;

        /// <summary>
        /// CAD_Dropdown is declared beside CAD_BoxProperty; this field is independent of
        /// assetTypeName and is not filled from it.
        /// </summary>
        private CAD_Dropdown assetTypeDropdown;

        private CAD_Dropdown statusDropdown;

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
        [DataMember(IsRequired = false)]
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
                return this.externalId;
            }
            set
            {
                this.externalId = value;
            }
        }
        public EntityId? MasterID
        {
            get
            {
                return this.masterId;
            }
            set
            {
                this.masterId = value;
            }
        }
        [DataMember(IsRequired = false)]
        public EntityId? AreaFileID
        {
            get
            {
                return this.areaFileId;
            }
            set
            {
                this.areaFileId = value;
            }
        }
        public EntityId? FolderID
        {
            get
            {
                return this.folderId;
            }
            set
            {
                this.folderId = value;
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
        public List<CAD_BoxProperty> Properties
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
        /// IsRequired = false marks the member as optional in serialized form, as it does on
        /// ExistingBoxName, AreaFileID, SelectableStatusKeyValues and SelectedStatusID.
        /// </summary>
        [DataMember(IsRequired = false)]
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
        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues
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
        [DataMember(IsRequired = false)]
        public EntityId? SelectedStatusID
        {
            get
            {
                return this.selectedStatusId;
            }
            set
            {
                this.selectedStatusId = value;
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
        public CAD_Dropdown AssetTypeDropdown
        {
            get
            {
                return this.assetTypeDropdown;
            }
            set
            {
                this.assetTypeDropdown = value;
            }
        }
        public CAD_Dropdown StatusDropdown
        {
            get
            {
                return this.statusDropdown;
            }
            set
            {
                this.statusDropdown = value;
            }
        }
    }
}
