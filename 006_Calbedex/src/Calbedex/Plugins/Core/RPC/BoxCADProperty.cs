/*
 * Data holder for one property value: a property definition id, a type, and value slots named
 * DummyString, DummyDateTime and DropdownValues, plus a display name.
 */
using System;
using System.Collections.Generic;


namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADProperty
    {
        private EntityId _PropertyDefinitionMasterID;

        private PropertyTypeEnum _PropertyType;

        private string _DummyString;

        /// <summary>
        /// Nullable, so an unset date is null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _DummyDateTime;

        /// <summary>
        /// List&lt;String&gt; here and List&lt;string&gt; on the property are the same type. The
        /// list stays null until assigned.
        /// </summary>
        private List<String> _DropdownValues;

        private string _PropertyName;

        public EntityId PropertyDefinitionMasterID
        {
            get {return _PropertyDefinitionMasterID;}
            set {_PropertyDefinitionMasterID = value;}
        }

        public PropertyTypeEnum PropertyType
        {
            get {return _PropertyType;}
            set {_PropertyType = value;}
        }

        public string DummyString
        {
            get {return _DummyString;}
            set {_DummyString = value;}
        }

        public DateTime? DummyDateTime
        {
            get {return _DummyDateTime;}
            set {_DummyDateTime = value;}
        }

        public List<string> DropdownValues
        {
            get {return _DropdownValues;}
            set {_DropdownValues = value;}
        }

        public string PropertyName
        {
            get {return _PropertyName;}
            set {_PropertyName = value;}
        }
    }
}
