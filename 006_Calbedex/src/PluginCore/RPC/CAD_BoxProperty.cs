/*
 * Mutable data holder for one property: names, a definition id, a type enum, separate text,
 * date-time and dropdown value slots beside a display string, and editing and visibility flags.
 * Each member is a plain get/set over a private field with no checks; lists and nullable members
 * start null, bools start false and PropertyDefinitionMasterID starts at 0.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxProperty
    {
        private DateTime? _dummyDateTime;
        public DateTime? DummyDateTime { get { return _dummyDateTime; } set { _dummyDateTime = value; } }

        private List<string> _dropdownValues;
        public List<string> DropdownValues { get { return _dropdownValues; } set { _dropdownValues = value; } }

        private string _propertyName;
        public string PropertyName { get { return _propertyName; } set { _propertyName = value; } }

        private bool _isEditable;
        public bool IsEditable { get { return _isEditable; } set { _isEditable = value; } }

        private bool _isEdited;
        public bool IsEdited { get { return _isEdited; } set { _isEdited = value; } }

        private string _name;
        public string Name { get { return _name; } set { _name = value; } }

        private int _propertyDefinitionMasterID;
        public int PropertyDefinitionMasterID { get { return _propertyDefinitionMasterID; } set { _propertyDefinitionMasterID = value; } }

        private PropertyTypeEnum _propertyType;
        public PropertyTypeEnum PropertyType { get { return _propertyType; } set { _propertyType = value; } }

        private string _displayValue;
        public string DisplayValue { get { return _displayValue; } set { _displayValue = value; } }

        /// <summary>
        /// TextValue, DateTimeValue and DropdownValue are independent: setting one neither clears
        /// the others nor changes PropertyType or DisplayValue.
        /// </summary>
        private string _textValue;
        public string TextValue { get { return _textValue; } set { _textValue = value; } }

        private DateTime? _dateTimeValue;
        public DateTime? DateTimeValue { get { return _dateTimeValue; } set { _dateTimeValue = value; } }

        private CAD_Dropdown _dropdownValue;
        public CAD_Dropdown DropdownValue { get { return _dropdownValue; } set { _dropdownValue = value; } }

        private bool _hidden;
        public bool Hidden { get { return _hidden; } set { _hidden = value; } }

        /// <summary>
        /// Starts null; the setter keeps the caller's list object, so later changes to that list
        /// show here.
        /// </summary>
        private List<AssetTypeEnum> _requiredForAssetTypes;
        public List<AssetTypeEnum> RequiredForAssetTypes { get { return _requiredForAssetTypes; } set { _requiredForAssetTypes = value; } }
    }
}
