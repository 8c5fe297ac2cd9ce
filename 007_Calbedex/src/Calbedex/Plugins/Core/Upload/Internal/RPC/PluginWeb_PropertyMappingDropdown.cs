/*
 * Describes a dropdown for mapping one property value to an entry from a list, with an optional
 * preselected entry.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.Internal.RPC
{
    internal class PluginWeb_PropertyMappingDropdown
    {
        public int PropertyMasterID;

        public string PropertyValue;

        public string SelectedValue;

        public bool AllowCustomValue;

        public List<string> Entries;

        /// <summary>
        /// Sets every field except AllowCustomValue and returns this same instance for chaining;
        /// the entries list is kept by reference.
        /// </summary>
        public PluginWeb_PropertyMappingDropdown SetValue(int id, string propertyValue, List<string> entries, string selectedValue = null)
        {
            this.PropertyMasterID = id;
            this.PropertyValue = propertyValue;
            this.Entries = entries;
            this.SelectedValue = selectedValue;
            return this;
        }
    }
}
