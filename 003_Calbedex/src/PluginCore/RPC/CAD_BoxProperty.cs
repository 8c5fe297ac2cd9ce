/*
 * Holds one property of a box file: its name, type and editability flags. The value sits in typed
 * slots (text, date, dropdown) next to a display string.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC;

public class CAD_BoxProperty
{
	public DateTime? DummyDateTime { get; set; }

	public List<string> DropdownValues { get; set; }

	public string PropertyName { get; set; }

	public bool IsEditable { get; set; }

	/// <summary>
	/// IsEdited is a separate flag from IsEditable, and nothing here sets either one automatically.
	/// </summary>
	public bool IsEdited { get; set; }

	public string Name { get; set; }

	public int PropertyDefinitionMasterID { get; set; }

	public PropertyTypeEnum PropertyType { get; set; }

	public string DisplayValue { get; set; }

	public string TextValue { get; set; }

	public DateTime? DateTimeValue { get; set; }

	public CAD_Dropdown DropdownValue { get; set; }

	public bool Hidden { get; set; }

	public List<AssetTypeEnum> RequiredForAssetTypes { get; set; }
}
