/*
 * Holds one property's mapping choices: its master ID, its value, a list of allowed entries, a
 * selected value and whether custom values are allowed.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

using System.Collections.Generic;

internal class PluginWeb_PropertyMappingDropdown
{
	public EntityId PropertyMasterID;
	public string PropertyValue;
	public string SelectedValue;
	public bool AllowCustomValue = false;
	public List<string> Entries;

	/// <summary>
	/// Overwrites four fields in one call, with selectedValue null when omitted, leaves
	/// AllowCustomValue untouched and returns this instance so calls can be chained.
	/// </summary>
	public PluginWeb_PropertyMappingDropdown SetValue( EntityId id, string propertyValue, List<string> entries, string selectedValue = null )
	{
		PropertyMasterID = id;
		PropertyValue = propertyValue;
		Entries = entries;
		SelectedValue = selectedValue;

		return this;
	}
}
