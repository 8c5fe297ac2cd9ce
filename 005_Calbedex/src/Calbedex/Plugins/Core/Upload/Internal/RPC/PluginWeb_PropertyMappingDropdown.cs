/*
 * Holds one dropdown's state for mapping a property: the master ID, the property value, the
 * candidate entries, the selected value and whether custom values are allowed.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core;
using Calbedex.Plugins.Core.Shared;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.RPC;
using Box = Calbedex.Plugins.Core.Shared.Models.Box;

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
        /// Sets four fields and returns this, so the call can be chained after construction.
        /// AllowCustomValue is left as it was. The entries list is stored by reference, not copied.
        /// </summary>
        public PluginWeb_PropertyMappingDropdown SetValue(int id, string propertyValue, List<string> entries, string selectedValue = null)
        {
            PropertyMasterID = id;
            PropertyValue = propertyValue;
            Entries = entries;
            SelectedValue = selectedValue;

            return this;
        }
    }
}
