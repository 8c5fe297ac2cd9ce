/*
 * Holds one property linked to a property definition ID and a property type. It carries a string
 * value, an optional date value, a list of dropdown choices and a name, each as a plain get/set
 * property over a private field.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADProperty 
    {
        private STNETGUID _PropertyDefinitionMasterID;
        private PropertyTypeEnum _PropertyType;
        private string _DummyString;
        /// <summary>
        /// Nullable, so an unset date stays null rather than the minimum DateTime.
        /// </summary>
        private DateTime? _DummyDateTime;
        /// <summary>
        /// Null until assigned; no list is created here.
        /// </summary>
        private List<string> _DropdownValues;
        private string _PropertyName;

        public STNETGUID PropertyDefinitionMasterID { get => _PropertyDefinitionMasterID; set => _PropertyDefinitionMasterID = value; }
        public PropertyTypeEnum PropertyType { get => _PropertyType; set => _PropertyType = value; }
        public string DummyString { get => _DummyString; set => _DummyString = value; }
        public DateTime? DummyDateTime { get => _DummyDateTime; set => _DummyDateTime = value; }
        public List<string> DropdownValues { get => _DropdownValues; set => _DropdownValues = value; }
        public string PropertyName { get => _PropertyName; set => _PropertyName = value; }
    }
}
