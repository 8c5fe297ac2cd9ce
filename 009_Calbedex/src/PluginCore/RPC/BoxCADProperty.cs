using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    /// <summary>
    /// One of the Box's property.
    /// </summary>
    public class BoxCADProperty
    {
        /// <summary>
        /// Property master ID.
        /// </summary>
        public int PropertyDefinitionMasterID { get; set; }

        /// <summary>
        /// Type of the property.
        /// </summary>
        public PropertyTypeEnum PropertyType { get; set; }

        /// <summary>
        /// Value of the property. Only used if property type is String or Dropdown.
        /// </summary>
        public string DummyString { get; set; }

        /// <summary>
        /// Date of the property.
        /// </summary>
        public DateTime? DummyDateTime { get; set; }

        /// <summary>
        /// All the possible dropdown values. Only used if property type is String or Dropdown. Otherwise null.
        /// </summary>
        public List<string> DropdownValues { get; set; }

        /// <summary>
        /// Name of the property.
        /// </summary>
        public string PropertyName { get; set; }
    }
}
