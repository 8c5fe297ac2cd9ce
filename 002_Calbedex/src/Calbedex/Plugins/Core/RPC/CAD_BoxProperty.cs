/*
 * Defines the data objects used to edit file properties and dropdown choices. CAD_BoxProperty
 * holds one property and its value; CAD_BoxUploadData bundles columns, properties and existing
 * CAD_BoxFile entries; CAD_Dropdown holds a selection together with its entries. CAD_BoxProperty
 * and CAD_BoxFile both refer to CAD_Dropdown for their dropdown values. All members are
 * pass-through properties over private fields with no validation, so any consistency between
 * related members is up to the code that fills them.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Calbedex.Webwrapper;
using Calbedex.Webwrapper.BIMCollab.CAD;
using Calbedex.Webwrapper.BIMCollab.Properties;
using Property = Calbedex.Webwrapper.BIMCollab.Properties.Property;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxProperty
    {
        private string propertyName;

        private bool isEditable;

        /// <summary>
        /// IsEdited is independent of IsEditable and of the value setters. Setting a value does not
        /// mark the property edited, and nothing here stops one flag being true while the other is
        /// false.
        /// </summary>
        private bool isEdited;

        /// <summary>
        /// Declared without ?, unlike the entity IDs on CAD_BoxFile.
        /// </summary>
        private EntityId propertyDefinitionMasterId;

        private PropertyTypeEnum propertyType;

        /// <summary>
        /// The three value slots below are separate. The class neither clears the others when one
        /// is set nor checks that the filled slot matches propertyType.
        /// </summary>
        private string textValue;

        private DateTime? dateTimeValue;

        private CAD_Dropdown dropdownValue;

        /// <summary>
        /// Null until assigned; whatever list is given, empty or not, is stored as is.
        /// </summary>
        private List<AssetTypeEnum> requiredForAssetTypes;

        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
            set
            {
                this.propertyName = value;
            }
        }
        public bool IsEditable
        {
            get
            {
                return this.isEditable;
            }
            set
            {
                this.isEditable = value;
            }
        }
        public bool IsEdited
        {
            get
            {
                return this.isEdited;
            }
            set
            {
                this.isEdited = value;
            }
        }
        public EntityId PropertyDefinitionMasterID
        {
            get
            {
                return this.propertyDefinitionMasterId;
            }
            set
            {
                this.propertyDefinitionMasterId = value;
            }
        }
        public PropertyTypeEnum PropertyType
        {
            get
            {
                return this.propertyType;
            }
            set
            {
                this.propertyType = value;
            }
        }
        public string TextValue
        {
            get
            {
                return this.textValue;
            }
            set
            {
                this.textValue = value;
            }
        }
        public DateTime? DateTimeValue
        {
            get
            {
                return this.dateTimeValue;
            }
            set
            {
                this.dateTimeValue = value;
            }
        }
        public CAD_Dropdown DropdownValue
        {
            get
            {
                return this.dropdownValue;
            }
            set
            {
                this.dropdownValue = value;
            }
        }
        public List<AssetTypeEnum> RequiredForAssetTypes
        {
            get
            {
                return this.requiredForAssetTypes;
            }
            set
            {
                this.requiredForAssetTypes = value;
            }
        }
    }
    /// <summary>
    /// Bundles three lists in one object. Each is null until set, and each getter returns the same
    /// instance rather than a copy.
    /// </summary>
    public class CAD_BoxUploadData
    {
        private List<BoxCADColumn> columns;

        private List<CAD_BoxProperty> properties;

        private List<CAD_BoxFile> existingFiles;

        public List<BoxCADColumn> Columns
        {
            get
            {
                return this.columns;
            }
            set
            {
                this.columns = value;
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
        public List<CAD_BoxFile> ExistingFiles
        {
            get
            {
                return this.existingFiles;
            }
            set
            {
                this.existingFiles = value;
            }
        }
    }
    public class CAD_Dropdown
    {
        /// <summary>
        /// Backs the Value property, despite the difference between the field name and the property
        /// name.
        /// </summary>
        private string dropdownValue;

        private string selectedKey;

        /// <summary>
        /// OriginalKey is only stored. This class never compares it with SelectedKey or updates it
        /// when SelectedKey changes.
        /// </summary>
        private string originalKey;

        /// <summary>
        /// Held apart from selectedKey, so the selected entry and the key can disagree unless
        /// callers set both together. The entry is also not checked to be in entries.
        /// </summary>
        private CAD_DropdownEntry selectedEntry;

        private List<CAD_DropdownEntry> entries;

        public string Value
        {
            get
            {
                return this.dropdownValue;
            }
            set
            {
                this.dropdownValue = value;
            }
        }
        public string SelectedKey
        {
            get
            {
                return this.selectedKey;
            }
            set
            {
                this.selectedKey = value;
            }
        }
        public string OriginalKey
        {
            get
            {
                return this.originalKey;
            }
            set
            {
                this.originalKey = value;
            }
        }
        public CAD_DropdownEntry SelectedEntry
        {
            get
            {
                return this.selectedEntry;
            }
            set
            {
                this.selectedEntry = value;
            }
        }
        public List<CAD_DropdownEntry> Entries
        {
            get
            {
                return this.entries;
            }
            set
            {
                this.entries = value;
            }
        }
    }
}
