/*
 * Describes one file as plain get/set properties: name strings, nullable IDs, a version string, a
 * model-file flag, an asset type name, a list of BoxCADProperty values, status choices and a path.
 * Five properties carry DataMember with IsRequired set to false, and the rest carry no attribute.
 * No property validates or derives anything, so an unset reference member reads as null, an unset
 * nullable ID as null and each unset bool as false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class BoxCADFile
	{
		private string name;

		private string existingBoxName;

		private string externalID;

		private int? masterID;

		private int? areaFileID;

		private int? folderID;

		private string version;

		private bool modelFile;

		private string assetTypeName;

		private List<BoxCADProperty> properties;

		private bool statusCodeRequired;

		private List<KeyValueIntString> selectableStatusKeyValues;

		private int? selectedStatusID;

		private string path;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string ExistingBoxName
		{
			get
			{
				return existingBoxName;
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
				return externalID;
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
				return masterID;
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
				return areaFileID;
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
				return folderID;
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
				return version;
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
				return modelFile;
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
				return assetTypeName;
			}
			set
			{
				assetTypeName = value;
			}
		}

		/// <summary>
		/// Returns the stored list itself, or null if it was never set, so callers must check for
		/// null before iterating.
		/// </summary>
		public List<BoxCADProperty> Properties
		{
			get
			{
				return properties;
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
				return statusCodeRequired;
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
				return selectableStatusKeyValues;
			}
			set
			{
				selectableStatusKeyValues = value;
			}
		}

		/// <summary>
		/// Nothing here checks that this ID matches an entry in SelectableStatusKeyValues, or that
		/// a value is set when StatusCodeRequired is true.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int? SelectedStatusID
		{
			get
			{
				return selectedStatusID;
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
				return path;
			}
			set
			{
				path = value;
			}
		}
	}
}
