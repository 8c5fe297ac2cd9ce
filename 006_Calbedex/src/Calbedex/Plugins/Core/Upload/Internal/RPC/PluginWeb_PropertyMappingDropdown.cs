/*
 * Holds one dropdown row for mapping a property: its master ID, current value, entry list and
 * selected entry, all filled by one chainable SetValue call.
 */
using System.Collections.Generic;
using Autodesk.Navisworks.Api;

namespace Calbedex.Plugins.Core.Upload.Internal.RPC
{
    internal class PluginWeb_PropertyMappingDropdown
    {
        public int PropertyMasterID;
        public string PropertyValue;
        public string SelectedValue;
        public bool AllowCustomValue = false;
        public List<string> Entries;
        /// <summary>
        /// Returns this so it can be chained onto a constructor; it leaves AllowCustomValue as it
        /// was, and SelectedValue defaults to null.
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
