/*
 * Holds one property's definition ID, type and name, plus a string, a nullable date and a list of
 * dropdown values.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCADProperty
    {
        public int PropertyDefinitionMasterID { get; set; }
        public PropertyTypeEnum PropertyType { get; set; }

        public string DummyString { get; set; }

        public DateTime? DummyDateTime { get; set; }

        public List<string> DropdownValues { get; set; }

        public string PropertyName { get; set; }
    }
}
