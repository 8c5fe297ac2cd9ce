/*
 * Describes one property: its definition ID, its type, a name, and separate string, date and
 * dropdown-list value members, each behind a plain getter and setter.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADProperty
    {
        private RPCLong _propertyDefinitionMasterID;
        /// <summary>
        /// Nothing checks PropertyType against which value member is filled; the members are stored
        /// independently.
        /// </summary>
        private PropertyTypeEnum _propertyType;
        private string _dummyString;
        /// <summary>
        /// Nullable, so an unset date reads null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _dummyDateTime;
        /// <summary>
        /// Null until assigned, not an empty list.
        /// </summary>
        private List<string> _dropdownValues;
        private string _propertyName;

        public RPCLong PropertyDefinitionMasterID
        {
            get
            {
                return _propertyDefinitionMasterID;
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
                return _propertyType;
            }
            set
            {
                this._propertyType = value;
            }
        }

        public string DummyString
        {
            get
            {
                return _dummyString;
            }
            set
            {
                this._dummyString = value;
            }
        }

        public DateTime? DummyDateTime
        {
            get
            {
                return _dummyDateTime;
            }
            set
            {
                this._dummyDateTime = value;
            }
        }

        public List<string> DropdownValues
        {
            get
            {
                return _dropdownValues;
            }
            set
            {
                this._dropdownValues = value;
            }
        }

        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
            set
            {
                this._propertyName = value;
            }
        }
    }
}
