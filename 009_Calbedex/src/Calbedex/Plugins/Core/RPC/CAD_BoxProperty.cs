/*
 * Describes one property value as a plain data object whose get/set properties store and return
 * fields unchanged, with no validation. The value can sit in any of three members, TextValue,
 * DateTimeValue or DropdownValue, next to PropertyType. Nothing here enforces that only the member
 * matching PropertyType is filled, so readers must choose which one to use. IsEditable and
 * IsEdited are independent flags, and both start false.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxProperty
    {
        private string propertyName;
        private bool isEditable;
        private bool isEdited;
        /// <summary>
        /// Unlike the IDs on CAD_BoxFile, this ID is not nullable, so an unset value reads as the
        /// default of its type instead of null.
        /// </summary>
        private lu propertyDefinitionMasterID;
        private PropertyTypeEnum propertyType;
        private string textValue;
        /// <summary>
        /// Nullable, so a property with no date can be told apart from any real DateTime value.
        /// </summary>
        private System.Nullable<System.DateTime> dateTimeValue;
        private CAD_Dropdown dropdownValue;
        /// <summary>
        /// Null until a list is assigned, because this class never creates one.
        /// </summary>
        private System.Collections.Generic.List<AssetTypeEnum> requiredForAssetTypes;

        public string PropertyName
        {
            get
            {
                return propertyName;
            }
            set
            {
                propertyName = value;
            }
        }
        public bool IsEditable
        {
            get
            {
                return isEditable;
            }
            set
            {
                isEditable = value;
            }
        }
        public bool IsEdited
        {
            get
            {
                return isEdited;
            }
            set
            {
                isEdited = value;
            }
        }
        public lu PropertyDefinitionMasterID
        {
            get
            {
                return propertyDefinitionMasterID;
            }
            set
            {
                propertyDefinitionMasterID = value;
            }
        }
        public PropertyTypeEnum PropertyType
        {
            get
            {
                return propertyType;
            }
            set
            {
                propertyType = value;
            }
        }
        public string TextValue
        {
            get
            {
                return textValue;
            }
            set
            {
                textValue = value;
            }
        }
        public System.Nullable<System.DateTime> DateTimeValue
        {
            get
            {
                return dateTimeValue;
            }
            set
            {
                dateTimeValue = value;
            }
        }
        public CAD_Dropdown DropdownValue
        {
            get
            {
                return dropdownValue;
            }
            set
            {
                dropdownValue = value;
            }
        }
        public System.Collections.Generic.List<AssetTypeEnum> RequiredForAssetTypes
        {
            get
            {
                return requiredForAssetTypes;
            }
            set
            {
                requiredForAssetTypes = value;
            }
        }
    }
}
