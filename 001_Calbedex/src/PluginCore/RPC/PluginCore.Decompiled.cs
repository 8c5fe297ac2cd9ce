/*
 * A plain data holder for one box file record: names, identifiers, version, asset type, a property
 * list, status choices and two dropdowns. Each member is a private field behind a public property
 * whose getter returns the field and whose setter stores the value unchanged. There is no
 * validation, no default beyond the language's own, and no derived value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC;

public class CAD_BoxFile
{
	private string name;

	private string existingBoxName;

	private string externalID;

	/// <summary>
	/// Nullable so that null can mean no value was given, which stays distinct from an ID of zero.
	/// </summary>
	private int? masterID;

	private int? areaFileID;

	private int? folderID;

	private string version;

	private bool modelFile;

	private string assetTypeName;

	/// <summary>
	/// No initializer, so this list is null until set; the setter keeps the caller's list by
	/// reference, so later changes to that list show through here.
	/// </summary>
	private List<CAD_BoxProperty> properties;

	private bool statusCodeRequired;

	/// <summary>
	/// Nothing in this class checks that selectedStatusID matches a key in this list or that the
	/// list is filled when statusCodeRequired is true.
	/// </summary>
	private List<KeyValueIntString> selectableStatusKeyValues;

	private int? selectedStatusID;

	private string path;

	/// <summary>
	/// Both dropdowns start null and are stored by reference like the lists.
	/// </summary>
	private CAD_Dropdown assetTypeDropdown;

	private CAD_Dropdown statusDropdown;

	public string Name
	{
		get
		{
			string result = name;
			
			return result;
		}
		set
		{
			name = value;
		}
	}

	/// <summary>
	/// IsRequired = false lets a data contract serializer accept input where this member is absent.
	/// </summary>
	[DataMember(IsRequired = false)]
	public string ExistingBoxName
	{
		get
		{
			string result = existingBoxName;
			
			return result;
		}
		set
		{
			existingBoxName = value;
		}
	}

	public string ExternalID
	{
		get
		{
			string result = externalID;
			
			return result;
		}
		set
		{
			externalID = value;
		}
	}

	public int? MasterID
	{
		get
		{
			int? result = masterID;
			
			return result;
		}
		set
		{
			masterID = value;
		}
	}

	[DataMember(IsRequired = false)]
	public int? AreaFileID
	{
		get
		{
			int? result = areaFileID;
			
			return result;
		}
		set
		{
			areaFileID = value;
		}
	}

	public int? FolderID
	{
		get
		{
			int? result = folderID;
			
			return result;
		}
		set
		{
			folderID = value;
		}
	}

	public string Version
	{
		get
		{
			string result = version;
			
			return result;
		}
		set
		{
			version = value;
		}
	}

	public bool ModelFile
	{
		get
		{
			bool result = modelFile;
			
			return result;
		}
		set
		{
			modelFile = value;
		}
	}

	public string AssetTypeName
	{
		get
		{
			string result = assetTypeName;
			
			return result;
		}
		set
		{
			assetTypeName = value;
		}
	}

	public List<CAD_BoxProperty> Properties
	{
		get
		{
			List<CAD_BoxProperty> result = properties;
			
			return result;
		}
		set
		{
			properties = value;
		}
	}

	[DataMember(IsRequired = false)]
	public bool StatusCodeRequired
	{
		get
		{
			bool result = statusCodeRequired;
			
			return result;
		}
		set
		{
			statusCodeRequired = value;
		}
	}

	[DataMember(IsRequired = false)]
	public List<KeyValueIntString> SelectableStatusKeyValues
	{
		get
		{
			List<KeyValueIntString> result = selectableStatusKeyValues;
			
			return result;
		}
		set
		{
			selectableStatusKeyValues = value;
		}
	}

	[DataMember(IsRequired = false)]
	public int? SelectedStatusID
	{
		get
		{
			int? result = selectedStatusID;
			
			return result;
		}
		set
		{
			selectedStatusID = value;
		}
	}

	public string Path
	{
		get
		{
			string result = path;
			
			return result;
		}
		set
		{
			path = value;
		}
	}

	public CAD_Dropdown AssetTypeDropdown
	{
		get
		{
			CAD_Dropdown result = assetTypeDropdown;
			
			return result;
		}
		set
		{
			assetTypeDropdown = value;
		}
	}

	public CAD_Dropdown StatusDropdown
	{
		get
		{
			CAD_Dropdown result = statusDropdown;
			
			return result;
		}
		set
		{
			statusDropdown = value;
		}
	}
}
