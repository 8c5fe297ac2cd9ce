/*
 * Models one property of a box file. It holds its definition ID, type, edit flags and a value in
 * one of three slots: text, nullable date-time or dropdown.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxProperty
    {
        private string _propertyName;
        /// <summary>
        /// IsEditable and IsEdited are independent, so nothing stops IsEdited from being true on a
        /// property that is not editable.
        /// </summary>
        private bool _isEditable;
        private bool _isEdited;
        private int _propertyDefinitionMasterID;
        /// <summary>
        /// Nothing links PropertyType to the value slots, so all three can be set at once and
        /// readers must pick the slot that matches the type.
        /// </summary>
        private PropertyTypeEnum _propertyType;
        private string _textValue;
        private DateTime? _dateTimeValue;
        private CAD_Dropdown _dropdown;
        private List<AssetTypeEnum> _requiredForAssetTypes;

        public string PropertyName { get { return (_propertyName); } set { _propertyName = value; } }
        public bool IsEditable { get { return (_isEditable); } set { _isEditable = value; } }
        public bool IsEdited { get { return (_isEdited); } set { _isEdited = value; } }
        public int PropertyDefinitionMasterID { get { return (_propertyDefinitionMasterID); } set { _propertyDefinitionMasterID = value; } }
        public PropertyTypeEnum PropertyType { get { return (_propertyType); } set { _propertyType = value; } }
        public string TextValue { get { return (_textValue); } set { _textValue = value; } }
        public DateTime? DateTimeValue { get { return (_dateTimeValue); } set { _dateTimeValue = value; } }
        public CAD_Dropdown DropdownValue { get { return (_dropdown); } set { _dropdown = value; } }
        public List<AssetTypeEnum> RequiredForAssetTypes { get { return (_requiredForAssetTypes); } set { _requiredForAssetTypes = value; } }
    }
}
