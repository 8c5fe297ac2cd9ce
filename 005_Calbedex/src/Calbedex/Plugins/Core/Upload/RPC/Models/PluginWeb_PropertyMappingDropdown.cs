/*
 * Describes one property-mapping dropdown: the property's master id, its current value, the entry
 * list and the selected value. SetValue fills all but AllowCustomValue and returns the same
 * instance, so a call can be chained after construction.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_PropertyMappingDropdown
    {
        public EntityId PropertyMasterID;
        public string PropertyValue;
        public string SelectedValue;
        public bool AllowCustomValue;
        public List<string> Entries;

        /// <summary>
        /// Overwrites the existing fields and keeps a reference to the caller's entries list.
        /// Omitting selectedValue clears any earlier selection to null.
        /// </summary>
        public PluginWeb_PropertyMappingDropdown SetValue(EntityId id, string propertyValue, List<string> entries, string selectedValue = null)
        {
            PropertyMasterID = id;
            PropertyValue = propertyValue;
            Entries = entries;
            SelectedValue = selectedValue;
            return this;
        }
    }
}
