/*
 * Defines plain data records: min and max values on three axes, table column definitions, error
 * log entries, file and folder records, package upload items and typed property values. Each class
 * keeps every value in a private field behind a public get/set property with no checks, so
 * whatever is assigned is returned unchanged. The classes call no methods on each other; they are
 * linked only by member types, as when BoxCADFile holds a list of BoxCADProperty. Nullable ints
 * let an id be absent, and reference-typed members, including every list, read null until
 * assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Plugins;
using Autodesk.Navisworks.Api.DocumentParts;
using PluginCore;
using PluginCore.FileCheckGUI;

namespace PluginCore.RPC
{
	/// <summary>
	/// Holds a minimum and maximum for each of three axes. The setters never compare the pair, so a
	/// minimum larger than its maximum is stored as given, and an instance that is never assigned
	/// reads 0 on all six values.
	/// </summary>
	public class AppAABB
	{
		private double xMin;

		private double xMax;

		private double yMin;

		private double yMax;

		private double zMin;

		private double zMax;

		public double XMin
		{
			get
			{
				return this.xMin;
			}
			set
			{
				this.xMin = value;
			}
		}

		public double XMax
		{
			get
			{
				return this.xMax;
			}
			set
			{
				this.xMax = value;
			}
		}

		public double YMin
		{
			get
			{
				return this.yMin;
			}
			set
			{
				this.yMin = value;
			}
		}

		public double YMax
		{
			get
			{
				return this.yMax;
			}
			set
			{
				this.yMax = value;
			}
		}

		public double ZMin
		{
			get
			{
				return this.zMin;
			}
			set
			{
				this.zMin = value;
			}
		}

		public double ZMax
		{
			get
			{
				return this.zMax;
			}
			set
			{
				this.zMax = value;
			}
		}
	}

	/// <summary>
	/// Describes one column by a property definition id, display name, value type and integer
	/// width. ColumnWidth takes any int, including zero or negative values. Types is null until a
	/// list is assigned, so code that loops over it must set it first.
	/// </summary>
	public class BoxCADColumn
	{
		private int propertyDefinitionMasterID;

		private string name;

		private PropertyTypeEnum valueType;

		private int columnWidth;

		private List<AssetTypeEnum> types;

		public int PropertyDefinitionMasterID
		{
			get
			{
				return this.propertyDefinitionMasterID;
			}
			set
			{
				this.propertyDefinitionMasterID = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public PropertyTypeEnum ValueType
		{
			get
			{
				return this.valueType;
			}
			set
			{
				this.valueType = value;
			}
		}

		public int ColumnWidth
		{
			get
			{
				return this.columnWidth;
			}
			set
			{
				this.columnWidth = value;
			}
		}

		public List<AssetTypeEnum> Types
		{
			get
			{
				return this.types;
			}
			set
			{
				this.types = value;
			}
		}
	}

	/// <summary>
	/// Collects exception details and context for one error. ProjectID and SiteRightsID are
	/// nullable, so an entry can be built when neither is known, and IsCritical reads false unless
	/// set.
	/// </summary>
	public class BoxCADErrorLogEntry
	{
		private int? projectID;

		private int? siteRightsID;

		private string exceptionMessage;

		private string exceptionType;

		private string stackTrace;

		private string customMessage;

		private string userMessage;

		private string plugin;

		private string pluginVersion;

		private bool isCritical;

		private string errorTrackingIDValue;

		public int? ProjectID
		{
			get
			{
				return this.projectID;
			}
			set
			{
				this.projectID = value;
			}
		}

		public int? SiteRightsID
		{
			get
			{
				return this.siteRightsID;
			}
			set
			{
				this.siteRightsID = value;
			}
		}

		public string ExceptionMessage
		{
			get
			{
				return this.exceptionMessage;
			}
			set
			{
				this.exceptionMessage = value;
			}
		}

		public string ExceptionType
		{
			get
			{
				return this.exceptionType;
			}
			set
			{
				this.exceptionType = value;
			}
		}

		public string StackTrace
		{
			get
			{
				return this.stackTrace;
			}
			set
			{
				this.stackTrace = value;
			}
		}

		public string CustomMessage
		{
			get
			{
				return this.customMessage;
			}
			set
			{
				this.customMessage = value;
			}
		}

		public string UserMessage
		{
			get
			{
				return this.userMessage;
			}
			set
			{
				this.userMessage = value;
			}
		}

		public string Plugin
		{
			get
			{
				return this.plugin;
			}
			set
			{
				this.plugin = value;
			}
		}

		public string PluginVersion
		{
			get
			{
				return this.pluginVersion;
			}
			set
			{
				this.pluginVersion = value;
			}
		}

		public bool IsCritical
		{
			get
			{
				return this.isCritical;
			}
			set
			{
				this.isCritical = value;
			}
		}

		/// <summary>
		/// This public property keeps its lower-case name while its backing field differs. Renaming
		/// it changes the member name that other code binds to.
		/// </summary>
		public string errorTrackingID
		{
			get
			{
				return this.errorTrackingIDValue;
			}
			set
			{
				this.errorTrackingIDValue = value;
			}
		}
	}

	/// <summary>
	/// Describes one file with its ids, version, asset type, property values and status choices.
	/// MasterID, AreaFileID, FolderID and SelectedStatusID may hold no value. ModelFile and
	/// StatusCodeRequired read false by default, and Properties and SelectableStatusKeyValues stay
	/// null until assigned.
	/// </summary>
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
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		/// <summary>
		/// IsRequired = false tells data contract serialization that this member may be missing
		/// from incoming data without raising an error. The same marking sits on four more members
		/// below.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string ExistingBoxName
		{
			get
			{
				return this.existingBoxName;
			}
			set
			{
				this.existingBoxName = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return this.externalID;
			}
			set
			{
				this.externalID = value;
			}
		}

		public int? MasterID
		{
			get
			{
				return this.masterID;
			}
			set
			{
				this.masterID = value;
			}
		}

		[DataMember(IsRequired = false)]
		public int? AreaFileID
		{
			get
			{
				return this.areaFileID;
			}
			set
			{
				this.areaFileID = value;
			}
		}

		public int? FolderID
		{
			get
			{
				return this.folderID;
			}
			set
			{
				this.folderID = value;
			}
		}

		public string Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		public bool ModelFile
		{
			get
			{
				return this.modelFile;
			}
			set
			{
				this.modelFile = value;
			}
		}

		public string AssetTypeName
		{
			get
			{
				return this.assetTypeName;
			}
			set
			{
				this.assetTypeName = value;
			}
		}

		public List<BoxCADProperty> Properties
		{
			get
			{
				return this.properties;
			}
			set
			{
				this.properties = value;
			}
		}

		[DataMember(IsRequired = false)]
		public bool StatusCodeRequired
		{
			get
			{
				return this.statusCodeRequired;
			}
			set
			{
				this.statusCodeRequired = value;
			}
		}

		[DataMember(IsRequired = false)]
		public List<KeyValueIntString> SelectableStatusKeyValues
		{
			get
			{
				return this.selectableStatusKeyValues;
			}
			set
			{
				this.selectableStatusKeyValues = value;
			}
		}

		/// <summary>
		/// Nothing here checks that this id is one of the keys in SelectableStatusKeyValues, and
		/// nothing enforces a value when StatusCodeRequired is true.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int? SelectedStatusID
		{
			get
			{
				return this.selectedStatusID;
			}
			set
			{
				this.selectedStatusID = value;
			}
		}

		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}
	}

	/// <summary>
	/// ID is a plain int that reads 0 until set, while ParentID is nullable, so a folder can be
	/// recorded with no parent id.
	/// </summary>
	public class BoxCADFolder
	{
		private int id;

		private string name;

		private int? parentID;

		private bool hasWritePermission;

		public int ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public int? ParentID
		{
			get
			{
				return this.parentID;
			}
			set
			{
				this.parentID = value;
			}
		}

		public bool HasWritePermission
		{
			get
			{
				return this.hasWritePermission;
			}
			set
			{
				this.hasWritePermission = value;
			}
		}
	}

	/// <summary>
	/// PackageID is nullable, so an item can carry only a name and description without any id.
	/// </summary>
	public class BoxCADPackageUploadItem
	{
		private int? packageID;

		private string packageName;

		private string description;

		public int? PackageID
		{
			get
			{
				return this.packageID;
			}
			set
			{
				this.packageID = value;
			}
		}

		public string PackageName
		{
			get
			{
				return this.packageName;
			}
			set
			{
				this.packageName = value;
			}
		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}
	}

	/// <summary>
	/// Holds one property value next to its definition id, type and name. Nothing in the class ties
	/// PropertyType to which of DummyString or DummyDateTime is filled: both, one or neither may be
	/// set. DropdownValues stays null until assigned.
	/// </summary>
	public class BoxCADProperty
	{
		private int propertyDefinitionMasterID;

		private PropertyTypeEnum propertyType;

		private string dummyString;

		private DateTime? dummyDateTime;

		private List<string> dropdownValues;

		private string propertyName;

		public int PropertyDefinitionMasterID
		{
			get
			{
				return this.propertyDefinitionMasterID;
			}
			set
			{
				this.propertyDefinitionMasterID = value;
			}
		}

		public PropertyTypeEnum PropertyType
		{
			get
			{
				return this.propertyType;
			}
			set
			{
				this.propertyType = value;
			}
		}

		public string DummyString
		{
			get
			{
				return this.dummyString;
			}
			set
			{
				this.dummyString = value;
			}
		}

		public DateTime? DummyDateTime
		{
			get
			{
				return this.dummyDateTime;
			}
			set
			{
				this.dummyDateTime = value;
			}
		}

		public List<string> DropdownValues
		{
			get
			{
				return this.dropdownValues;
			}
			set
			{
				this.dropdownValues = value;
			}
		}

		public string PropertyName
		{
			get
			{
				return this.propertyName;
			}
			set
			{
				this.propertyName = value;
			}
		}
	}
}
