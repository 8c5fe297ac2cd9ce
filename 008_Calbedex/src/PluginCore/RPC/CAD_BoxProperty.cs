/*
 * Describes one property value as a plain mutable record. It carries a definition ID and names, a
 * type tag, several value slots (text, date-time, dropdown, a list of strings and display text)
 * and flags for editing and visibility. The setters store values as given, so nothing ties
 * PropertyType to which value slot is filled or keeps DisplayValue in step with the typed values.
 * CAD_BoxFile and CAD_BoxUploadData each hold lists of these.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxProperty
    {
        /// <summary>
        /// Separate from _dateTimeValue; the two are never copied into each other here.
        /// </summary>
        private DateTime? _DummyDateTime;
        /// <summary>
        /// A plain list of strings, kept apart from DropdownValue's CAD_Dropdown entries; the class
        /// does not derive one from the other.
        /// </summary>
        private List<string> _DropdownValues;
        private string _propertyName;
        private bool _isEditable;
        /// <summary>
        /// No setter in this class changes IsEdited, so a caller that changes a value must set it
        /// too. Nothing checks it against IsEditable.
        /// </summary>
        private bool _isEdited;
        private string _name;
        /// <summary>
        /// Non-nullable, so an unassigned definition ID reads as 0 rather than null, unlike the
        /// nullable IDs in CAD_BoxFile.
        /// </summary>
        private int _propertyDefinitionMasterID;
        /// <summary>
        /// An unassigned type reads as the enum's zero value.
        /// </summary>
        private PropertyTypeEnum _propertyType;
        /// <summary>
        /// Stored on its own; setting TextValue, DateTimeValue or DropdownValue does not recompute
        /// it.
        /// </summary>
        private string _displayValue;
        private string _textValue;
        private DateTime? _dateTimeValue;
        private CAD_Dropdown _dropdownValue;
        private bool _hidden;
        private List<AssetTypeEnum> _requiredForAssetTypes;

        #region Public Properties

        public DateTime? DummyDateTime
        {
            get
            {
                return _DummyDateTime;
            }
            set
            {
                _DummyDateTime = value;
            }
        }

        public List<string> DropdownValues
        {
            get
            {
                return this._DropdownValues;
            }
            set
            {
                this._DropdownValues = value;
            }
        }

        public string PropertyName
        {
            get
            {
                return this._propertyName;
            }
            set
            {
                this._propertyName = value;
            }
        }

        public bool IsEditable
        {
            get
            {
                return this._isEditable;
            }
            set
            {
                this._isEditable = value;
            }
        }

        public bool IsEdited
        {
            get
            {
                return this._isEdited;
            }
            set
            {
                this._isEdited = value;
            }
        }

        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        public int PropertyDefinitionMasterID
        {
            get
            {
                return this._propertyDefinitionMasterID;
            }
            set
            {
                this._propertyDefinitionMasterID = value;
            }
        }

        public PropertyTypeEnum PropertyType
        {
            get
            {
                return this._propertyType;
            }
            set
            {
                this._propertyType = value;
            }
        }

        public string DisplayValue
        {
            get
            {
                return this._displayValue;
            }
            set
            {
                this._displayValue = value;
            }
        }

        public string TextValue
        {
            get
            {
                return this._textValue;
            }
            set
            {
                this._textValue = value;
            }
        }

        public DateTime? DateTimeValue
        {
            get
            {
                return this._dateTimeValue;
            }
            set
            {
                this._dateTimeValue = value;
            }
        }

        public CAD_Dropdown DropdownValue
        {
            get
            {
                return this._dropdownValue;
            }
            set
            {
                this._dropdownValue = value;
            }
        }

        public bool Hidden
        {
            get
            {
                return this._hidden;
            }
            set
            {
                this._hidden = value;
            }
        }

        /// <summary>
        /// Null until set. An empty list and null are distinct states, and the class does not turn
        /// one into the other.
        /// </summary>
        public List<AssetTypeEnum> RequiredForAssetTypes
        {
            get
            {
                return this._requiredForAssetTypes;
            }
            set
            {
                this._requiredForAssetTypes = value;
            }
        }

        #endregion
    }
}
