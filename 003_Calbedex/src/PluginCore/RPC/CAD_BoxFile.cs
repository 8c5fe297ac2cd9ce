/*
 * Holds the data for one box file: its name, identifiers, version, asset type, status choices and
 * the list of CAD_BoxProperty values attached to it. The class has no logic, and every member is
 * an auto-property that callers set and read.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC;

public class CAD_BoxFile
{
	public string Name { get; set; }

	[DataMember(IsRequired = false)]
	public string ExistingBoxName { get; set; }

	public string ExternalID { get; set; }

	/// <summary>
	/// The ID properties are nullable ints, so null can stand for a missing value, which a plain
	/// int could not.
	/// </summary>
	public int? MasterID { get; set; }

	[DataMember(IsRequired = false)]
	public int? AreaFileID { get; set; }

	public int? FolderID { get; set; }

	public string Version { get; set; }

	public bool ModelFile { get; set; }

	public string AssetTypeName { get; set; }

	public List<CAD_BoxProperty> Properties { get; set; }

	[DataMember(IsRequired = false)]
	public bool StatusCodeRequired { get; set; }

	[DataMember(IsRequired = false)]
	public List<KeyValueIntString> SelectableStatusKeyValues { get; set; }

	[DataMember(IsRequired = false)]
	public int? SelectedStatusID { get; set; }

	public string Path { get; set; }

	public CAD_Dropdown AssetTypeDropdown { get; set; }

	public CAD_Dropdown StatusDropdown { get; set; }
}
