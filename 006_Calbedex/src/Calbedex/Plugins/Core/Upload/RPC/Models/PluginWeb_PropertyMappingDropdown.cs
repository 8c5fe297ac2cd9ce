/*
 * Describes one dropdown used to map a property value: the property ID, the current value, the
 * chosen value, whether a free-text value is allowed and the list of choices.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_PropertyMappingDropdown
    {
        public BuildingBaseId PropertyMasterID;
        public string PropertyValue;
        public string SelectedValue;
        public bool AllowCustomValue;
        public List<string> Entries;

        /// <summary>
        /// Sets every field except AllowCustomValue, which keeps its earlier value. It returns the
        /// same instance, so creating and filling an object can be chained. Leaving out
        /// selectedValue resets SelectedValue to null. The entries list is stored by reference, not
        /// copied.
        /// </summary>
        public PluginWeb_PropertyMappingDropdown SetValue(BuildingBaseId id, string propertyValue, List<string> entries, string selectedValue = null)
        {
            PropertyMasterID = id;
            PropertyValue = propertyValue;
            Entries = entries;
            SelectedValue = selectedValue;
            return this;
        }
    }
}
