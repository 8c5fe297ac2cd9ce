/*
 * Holds a property mapping dropdown's ID, value, entries and selection, filled through the
 * chaining SetValue method.
 */
using System.Collections.Generic;
namespace Calbedex.Plugins.Core.Upload.Internal.RPC;

internal class PluginWeb_PropertyMappingDropdown
{
	public int PropertyMasterID;

	public string PropertyValue;

	public string SelectedValue;

	public bool AllowCustomValue;

	public List<string> Entries;

	/// <summary>
	/// Returns this for chaining, keeps the caller's entries list itself rather than a copy, and
	/// leaves AllowCustomValue untouched.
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
