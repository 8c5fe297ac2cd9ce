/*
 * Describes a dropdown for mapping one property: its master id, the current value, the selected
 * value, the allowed entries and whether a custom value is allowed.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Calbedex.Plugins.Core.Upload.Internal.RPC
{
    class PluginWeb_PropertyMappingDropdown
    {
        public int PropertyMasterID;

        public string PropertyValue;

        public string SelectedValue;

        public bool AllowCustomValue;

        public List<string> Entries;

        /// <summary>
        /// Sets four fields and returns the same instance so calls can be chained; AllowCustomValue
        /// is left untouched, and SelectedValue becomes null when it is not passed.
        /// </summary>
        public PluginWeb_PropertyMappingDropdown SetValue(int id, string propertyValue, List<string> entries,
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
