/*
 * Describes one property of a box file as sent over RPC: its name, editable and edited flags,
 * definition ID and type, a value, and the asset types that require it. The value has three slots:
 * text, nullable date/time, and dropdown. Nothing here ties PropertyType to the slot that is
 * filled, so any mix of the three can be set or null at once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxProperty
    {
        private string _propertyName;
        private bool _isEditable;
        /// <summary>
        /// This is a plain bool, false until something marks the property as edited.
        /// </summary>
        private bool _isEdited;
        /// <summary>
        /// This is a non-nullable Int64, so an unset definition ID reads 0 rather than null.
        /// </summary>
        private Int64 _propertyDefinitionMasterID;
        private PropertyTypeEnum _propertyType;
        private string _textValue;
        private DateTime? _dateTimeValue;
        private CAD_Dropdown _dropdownValue;
        /// <summary>
        /// This can be null when no asset types are given, so check it before searching.
        /// </summary>
        private List<AssetTypeEnum> _requiredForAssetTypes;

        
        [DataMember]
        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        [DataMember]
        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; }
        }

        [DataMember(IsRequired=false)]
        public bool IsEdited
        {
            get { return _isEdited; }
            set { _isEdited = value; }
        }

        [DataMember]
        public Int64 PropertyDefinitionMasterID
        {
            get { return _propertyDefinitionMasterID; }
            set { _propertyDefinitionMasterID = value; }
        }

        [DataMember]
        public PropertyTypeEnum PropertyType
        {
            get { return _propertyType; }
            set { _propertyType = value; }
        }

        [DataMember(IsRequired=false)]
        public string TextValue
        {
            get { return _textValue; }
            set { _textValue = value; }
        }

        [DataMember(IsRequired = false)]
        public DateTime? DateTimeValue
        {
            get { return _dateTimeValue; }
            set { _dateTimeValue = value; }
        }

        [DataMember(IsRequired = false)]
        public CAD_Dropdown DropdownValue
        {
            get { return _dropdownValue; }
            set { _dropdownValue = value; }
        }

        [DataMember(IsRequired=false)]
        public List<AssetTypeEnum> RequiredForAssetTypes
        {
            get { return _requiredForAssetTypes; }
            set { _requiredForAssetTypes = value; }
        }
    }
}
