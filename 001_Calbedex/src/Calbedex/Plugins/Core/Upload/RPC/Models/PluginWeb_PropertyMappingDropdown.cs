/*
 * Mutable dropdown state for mapping one property value; SetValue fills the ID, value, entries and
 * selection in one chainable call.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_PropertyMappingDropdown
    {
        public EntityId PropertyMasterID;
        public string PropertyValue;
        public string SelectedValue;
        public bool AllowCustomValue = false;
        public List<string> Entries;

        /// <summary>
        /// Overwrites all four fields, so an omitted selectedValue clears any earlier selection.
        /// AllowCustomValue is left as it was, the given list is stored by reference, and this is
        /// returned for chaining.
        /// </summary>
        public PluginWeb_PropertyMappingDropdown SetValue(EntityId id, string propertyValue, List<string> entries,
            string selectedValue = null)
        {
            PropertyMasterID = id;
            PropertyValue = propertyValue;
            Entries = entries;
            SelectedValue = selectedValue;
            return this;
        }
    }
}
