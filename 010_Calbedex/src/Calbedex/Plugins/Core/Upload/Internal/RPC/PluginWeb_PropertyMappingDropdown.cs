/*
 * Models a property-mapping drop-down whose main fields can be filled in one chained call.
 */
using System.Collections.Generic;


namespace Calbedex.Plugins.Core.Upload.Internal.RPC
{
    /// <summary> A model describing a drop-down </summary>
    internal class PluginWeb_PropertyMappingDropdown
    {
        /// <summary>
        /// Overwrites four fields and returns the same instance for chaining; AllowCustomValue is
        /// left untouched, and omitting selectedValue sets SelectedValue to null.
        /// </summary>
        public PluginWeb_PropertyMappingDropdown SetValue(int id, string propertyValue, List<string> entries, string? selectedValue = null)
        {
            this.PropertyMasterID = id;
            this.PropertyValue = propertyValue;
            this.Entries = entries;
            this.SelectedValue = selectedValue;

            return this;
        }
        public int PropertyMasterID;
        public string PropertyValue;
        public string SelectedValue;
        public bool AllowCustomValue;
        public List<string> Entries;
    }
}
