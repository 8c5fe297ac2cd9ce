/*
 * Describes one property value as plain get/set properties: a property definition ID, a type, a
 * string slot, a nullable date slot, a list of dropdown values and a name. The class links none of
 * them, so nothing here makes the filled slot or the dropdown list agree with PropertyType.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCADProperty
    {
        int propertyDefinitionMasterID;
        PropertyTypeEnum propertyType;
        string dummyString;
        /// <summary>
        /// Nullable and null by default, so an unset date stays distinct from any real DateTime,
        /// including DateTime.MinValue.
        /// </summary>
        System.Nullable<System.DateTime> dummyDateTime;
        /// <summary>
        /// Null until assigned; the getter returns the stored list itself, so edits made through it
        /// change this object.
        /// </summary>
        List<string> dropdownValues;
        string propertyName;
        public int PropertyDefinitionMasterID
        {
            get
            {
                return this.propertyDefinitionMasterID;
            }
            set
            {
                this.propertyDefinitionMasterID = value;
            }
        }
        public PropertyTypeEnum PropertyType
        {
            get
            {
                return this.propertyType;
            }
            set
            {
                this.propertyType = value;
            }
        }
        public string DummyString
        {
            get
            {
                return this.dummyString;
            }
            set
            {
                this.dummyString = value;
            }
        }
        public System.Nullable<System.DateTime> DummyDateTime
        {
            get
            {
                return this.dummyDateTime;
            }
            set
            {
                this.dummyDateTime = value;
            }
        }
        public List<string> DropdownValues
        {
            get
            {
                return this.dropdownValues;
            }
            set
            {
                this.dropdownValues = value;
            }
        }
        public string PropertyName
        {
            get
            {
                return this.propertyName;
            }
            set
            {
                this.propertyName = value;
            }
        }
    }
}
