/*
 * Holds one metadata property for a file: its definition ID, a PropertyTypeEnum kind, a name, and
 * value slots for a string, a nullable DateTime and a list of dropdown strings. Nothing here ties
 * the filled slot to PropertyType; each setter stores whatever it receives.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADProperty
    {
        private int _propertyDefinitionMasterID;

        private PropertyTypeEnum _propertyType;

        private string _dummyString;

        /// <summary>
        /// Nullable, so having no date stays distinct from DateTime's default value.
        /// </summary>
        private DateTime? _dummyDateTime;

        /// <summary>
        /// Null until set; the setter keeps the given list instance rather than a copy.
        /// </summary>
        private List<string> _dropdownValues;

        private string _propertyName;

        public int PropertyDefinitionMasterID
        {
            get => _propertyDefinitionMasterID;

            set
            {
                _propertyDefinitionMasterID = value;
            }
        }

        public PropertyTypeEnum PropertyType
        {
            get => _propertyType;

            set
            {
                _propertyType = value;
            }
        }

        public string DummyString
        {
            get => _dummyString;

            set
            {
                _dummyString = value;
            }
        }

        public DateTime? DummyDateTime
        {
            get => _dummyDateTime;

            set
            {
                _dummyDateTime = value;
            }
        }

        public List<string> DropdownValues
        {
            get => _dropdownValues;

            set
            {
                _dropdownValues = value;
            }
        }

        public string PropertyName
        {
            get => _propertyName;

            set
            {
                _propertyName = value;
            }
        }
    }
}
