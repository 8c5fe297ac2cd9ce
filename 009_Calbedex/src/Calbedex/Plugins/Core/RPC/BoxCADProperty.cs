/*
 * Holds one property entry for RPC transfer as plain get/set wrappers around private fields. A
 * PropertyTypeEnum sits beside string, nullable DateTime and string-list fields. Nothing here ties
 * which of those fields are filled to the chosen type, so any combination can be set, including
 * all null.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADProperty
    {
        private lu propertyDefinitionMasterID;

        private PropertyTypeEnum propertyType;

        /// <summary>
        /// DummyString and DummyDateTime are stored and returned unchanged. DummyDateTime is
        /// nullable, so an unset value reads as null rather than DateTime.MinValue.
        /// </summary>
        private string dummyString;

        private System.Nullable<DateTime> dummyDateTime;

        /// <summary>
        /// DropdownValues is kept by reference, so edits to the returned list show up in this
        /// object.
        /// </summary>
        private List<string> dropdownValues;

        private string propertyName;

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

        public string DummyString
        {
            get
            {
                return dummyString;
            }

            set
            {
                dummyString = value;
            }
        }

        public System.Nullable<DateTime> DummyDateTime
        {
            get
            {
                return dummyDateTime;
            }

            set
            {
                dummyDateTime = value;
            }
        }

        public List<string> DropdownValues
        {
            get
            {
                return dropdownValues;
            }

            set
            {
                dropdownValues = value;
            }
        }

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
    }
}
