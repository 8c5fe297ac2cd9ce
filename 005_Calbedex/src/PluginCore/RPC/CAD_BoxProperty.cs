/*
 * Describes one property whose value can sit in several typed slots (text, nullable date/time,
 * dropdown), next to a display string and a PropertyType enum. Nothing here ties a slot to
 * PropertyType or keeps DisplayValue in step with the slots, so the code that fills or reads the
 * object must choose the slot. IsEditable and IsEdited are independent flags that nothing checks
 * against each other. Both lists start null.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxProperty
    {
        private DateTime? dummyDateTime;

        private List<string> dropdownValues;
        private string propertyName;

        private bool isEditable;
        private bool isEdited;

        private string name;
        /// <summary>
        /// A plain int, so when it is unset it reads 0 rather than null, unlike the nullable ids on
        /// CAD_BoxFile.
        /// </summary>
        private int propertyDefinitionMasterID;
        private PropertyTypeEnum propertyType;
        private string displayValue;
        private string textValue;
        /// <summary>
        /// Nullable: null means no date, so it is not confused with DateTime.MinValue.
        /// </summary>
        private DateTime? dateTimeValue;
        /// <summary>
        /// Held by reference, so edits made through a shared CAD_Dropdown show up here as well.
        /// </summary>
        private CAD_Dropdown dropdownValue;

        private bool hidden;

        /// <summary>
        /// Null until assigned; a reader should treat null and an empty list separately, because
        /// nothing turns one into the other.
        /// </summary>
        private List<AssetTypeEnum> requiredForAssetTypes;

        public DateTime? DummyDateTime
        {
            get { return dummyDateTime; }
            set { dummyDateTime = value; }
        }

        public List<string> DropdownValues
        {
            get { return dropdownValues; }
            set { dropdownValues = value; }
        }

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        public bool IsEditable
        {
            get { return isEditable; }
            set { isEditable = value; }
        }

        public bool IsEdited
        {
            get { return isEdited; }
            set { isEdited = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int PropertyDefinitionMasterID
        {
            get { return propertyDefinitionMasterID; }
            set { propertyDefinitionMasterID = value; }
        }

        public PropertyTypeEnum PropertyType
        {
            get { return propertyType; }
            set { propertyType = value; }
        }

        public string DisplayValue
        {
            get { return displayValue; }
            set { displayValue = value; }
        }

        public string TextValue
        {
            get { return textValue; }
            set { textValue = value; }
        }

        public DateTime? DateTimeValue
        {
            get { return dateTimeValue; }
            set { dateTimeValue = value; }
        }

        public CAD_Dropdown DropdownValue
        {
            get { return dropdownValue; }
            set { dropdownValue = value; }
        }

        public bool Hidden
        {
            get { return hidden; }
            set { hidden = value; }
        }

         public List<AssetTypeEnum> RequiredForAssetTypes
        {
            get { return requiredForAssetTypes; }
            set { requiredForAssetTypes = value; }
        }

    }
}
