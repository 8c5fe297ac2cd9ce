/*
 * Holds one property of a file: its name, its definition id, its value type, a value in text,
 * date-time or dropdown form, and the asset types that require it. IsEditable and IsEdited are
 * plain flags. The three value members are stored independently, so nothing here makes the stored
 * value match PropertyType.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxProperty
    {
        private string propertyName;

        private bool isEditable;

        private bool isEdited;

        /// <summary>
        /// Not nullable, so it always has a value; when never assigned, it reads as the type's
        /// default.
        /// </summary>
        private wt propertyDefinitionMasterId;

        private PropertyTypeEnum propertyType;

        private string textValue;

        /// <summary>
        /// Null means no date has been set; the text and dropdown members can hold values at the
        /// same time.
        /// </summary>
        private System.Nullable<System.DateTime> dateTimeValue;

        private CAD_Dropdown dropdownValue;

        /// <summary>
        /// Null until assigned, and a null list and an empty list are separate states that callers
        /// must both handle.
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
            // Setting this flag records nothing else, and it is not set or cleared automatically
            // when a value member changes.
            set
            {
                isEdited = value;
            }
        }

        public wt PropertyDefinitionMasterID
        {
            get
            {
                return propertyDefinitionMasterId;
            }
            set
            {
                propertyDefinitionMasterId = value;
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
