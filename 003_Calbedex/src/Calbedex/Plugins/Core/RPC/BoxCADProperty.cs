/*
 * Describes one property entry as a property bag: each member is stored in and returned from its
 * own private field with no checks. PropertyDefinitionMasterID is a non-nullable long that reads 0
 * until set. Nothing in the class ties which of DummyString, DummyDateTime or DropdownValues is
 * filled to the PropertyType value; that pairing rests with the code that sets them.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADProperty
    {
        private long _propertyDefinitionMasterID;
        public long PropertyDefinitionMasterID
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
        /// <summary>
        /// Reads as the enum's zero value until it is set.
        /// </summary>
        private PropertyTypeEnum _propertyType;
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
        private string _dummyString;
        public string DummyString
        {
            get
            {
                return this._dummyString;
            }
            set
            {
                this._dummyString = value;
            }
        }
        /// <summary>
        /// Nullable, so "no date" stays null instead of falling back to DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _dummyDateTime;
        public System.Nullable<System.DateTime> DummyDateTime
        {
            get
            {
                return this._dummyDateTime;
            }
            set
            {
                this._dummyDateTime = value;
            }
        }
        /// <summary>
        /// Starts null and is returned by reference, so edits made through the getter change this
        /// object's list.
        /// </summary>
        private System.Collections.Generic.List<string> _dropdownValues;
        public System.Collections.Generic.List<string> DropdownValues
        {
            get
            {
                return this._dropdownValues;
            }
            set
            {
                this._dropdownValues = value;
            }
        }
        private string _propertyName;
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
    }
}
