/*
 * Plain mutable containers carry CAD box-file metadata, editable properties, dropdown choices,
 * numeric tuples and drawing export selections; every member is a bare field behind a get/set pair
 * with no validation, defaults or logic. Nothing links related members: a selected ID is never
 * checked against its options, and a dropdown's key is never matched to its entry, so callers must
 * keep them consistent. No field has an initializer, so lists and strings start null, nullable IDs
 * null, bools false and doubles 0. Setters store list and object references as given, so the
 * caller and the instance share the same list.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
	/// <summary>
	/// Bundles one file's identity, location IDs, asset type, status choices and property list;
	/// fields are set one by one, and no constructor ties them together.
	/// </summary>
	public class CAD_BoxFile
	{
	
		private string name;

		private string existingBoxName;

		private string externalID;

		/// <summary>
		/// The nullable IDs tell an unset ID (null) apart from an ID of 0, unlike the non-nullable
		/// ID in CAD_BoxProperty.
		/// </summary>
		private int? masterID;

		private int? areaFileID;

		private int? folderID;

		private string version;

		private bool modelFile;

		private string assetTypeName;

		private List<CAD_BoxProperty> properties;

		private bool statusCodeRequired;

		/// <summary>
		/// These are the offered status options; SelectedStatusID is never checked against them.
		/// </summary>
		private List<KeyValueRPC_IDString> selectableStatusKeyValues;

		private int? selectedStatusID;

		/// <summary>
		/// StatusCodeRequired is only stored, so a null SelectedStatusID is still accepted when it
		/// is true.
		/// </summary>
		private string path;

		/// <summary>
		/// Both dropdowns are separate from AssetTypeName and SelectableStatusKeyValues, and
		/// setting one never updates the other.
		/// </summary>
		private CAD_Dropdown assetTypeDropdown;

		private CAD_Dropdown statusDropdown;
	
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
		/// DataMember(IsRequired=false) marks the member as optional for data-contract
		/// serialization, so a payload that lacks it keeps the type default.
		/// </summary>
		[System.Runtime.Serialization.DataMember(IsRequired=false)]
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

		[System.Runtime.Serialization.DataMember(IsRequired=false)]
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

		public List<CAD_BoxProperty> Properties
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

		[System.Runtime.Serialization.DataMember(IsRequired=false)]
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

		[System.Runtime.Serialization.DataMember(IsRequired=false)]
		public List<KeyValueRPC_IDString> SelectableStatusKeyValues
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

		[System.Runtime.Serialization.DataMember(IsRequired=false)]
		public int? SelectedStatusID{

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

		public CAD_Dropdown AssetTypeDropdown
		{

			get
			{

				return this.assetTypeDropdown;
			}
			set
			{

				this.assetTypeDropdown = value;
			}
		}

		public CAD_Dropdown StatusDropdown
		{

			get
			{

				return this.statusDropdown;
			}
			set
			{

				this.statusDropdown = value;
			}
		}
	}

	/// <summary>
	/// One property with a text, date and dropdown slot; PropertyType is never used to pick or
	/// clear the others, so more than one slot can be set at once.
	/// </summary>
	public class CAD_BoxProperty
	{
		private string propertyName;

		private bool isEditable;

		/// <summary>
		/// IsEdited is not raised when a value setter runs, and IsEditable does not block those
		/// setters; callers must set and honour both.
		/// </summary>
		private bool isEdited;

		/// <summary>
		/// Non-nullable, so an unset ID reads as 0.
		/// </summary>
		private int propertyDefinitionMasterID;

		private PropertyTypeEnum propertyType;

        private string textValue;

		private DateTime? dateTimeValue;

		private CAD_Dropdown dropdownValue;

		/// <summary>
		/// Holds asset types for which the property is required; nothing here checks a value
		/// against it.
		/// </summary>
		private List<AssetTypeEnum> requiredForAssetTypes;
	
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

		public bool IsEditable
		{

			get
			{

				return this.isEditable;
			}
			set
			{

				this.isEditable = value;
			}
		}

		public bool IsEdited
		{

			get
			{

				return this.isEdited;
			}
			set
			{

				this.isEdited = value;
			}
		}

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

		public string TextValue
		{

			get
			{

				return this.textValue;
			}
			set
			{

				this.textValue = value;
			}
		}

		public DateTime? DateTimeValue
		{

			get
			{

				return this.dateTimeValue;
			}
			set
			{

				this.dateTimeValue = value;
			}
		}

		public CAD_Dropdown DropdownValue
		{

			get
			{

				return this.dropdownValue;
			}
			set
			{

				this.dropdownValue = value;
			}
		}

		public List<AssetTypeEnum> RequiredForAssetTypes
		{

			get
			{

				return this.requiredForAssetTypes;
			}
			set
			{

				this.requiredForAssetTypes = value;
			}
		}
	}

	/// <summary>
	/// Groups column definitions, shared property definitions and existing files; its Properties
	/// list is a separate list from any CAD_BoxFile.Properties.
	/// </summary>
	public class CAD_BoxUploadData
	{
	
		private List<BoxCADColumn> columns;

		private List<CAD_BoxProperty> properties;

		private List<CAD_BoxFile> existingFiles;
	
		public List<BoxCADColumn> Columns
		{

			get
			{

				return this.columns;
			}
			set
			{

				this.columns = value;
			}
		}

		public List<CAD_BoxProperty> Properties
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

		public List<CAD_BoxFile> ExistingFiles
		{

			get
			{

				return this.existingFiles;
			}
			set
			{

				this.existingFiles = value;
			}
		}
	}

	/// <summary>
	/// The current state of one dropdown; Value, SelectedKey, OriginalKey and SelectedEntry are
	/// stored separately and never synced.
	/// </summary>
	public class CAD_Dropdown
	{

		private string value;

		private string selectedKey;

		/// <summary>
		/// Kept next to SelectedKey so a caller can compare the two, for example "A" against "B",
		/// to find a change; nothing here does that compare.
		/// </summary>
		private string originalKey;

		/// <summary>
		/// May point to an object that is not in Entries, since no check is made.
		/// </summary>
		private CAD_DropdownEntry selectedEntry;

		private List<CAD_DropdownEntry> entries;
		
		public string Value
		{
			get { return this.value; }
			set { this.value = value; }
		}
		
		public string SelectedKey
		{
			get { return selectedKey; }
			set { selectedKey = value; }
		}
		
		public string OriginalKey
		{
			get { return originalKey; }
			set { originalKey = value; }
		}
		
		public CAD_DropdownEntry SelectedEntry
		{
			get { return selectedEntry; }
			set { selectedEntry = value; }
		}
		
		public List<CAD_DropdownEntry> Entries
		{
			get { return entries; }
			set { entries = value; }
		}
	}

	/// <summary>
	/// Key and Id are both strings and are stored separately, so neither is derived from the other.
	/// </summary>
	public class CAD_DropdownEntry
	{
		private string key;

		private string displayValue;

		private string details;

		private string id;
	
		public string Key
		{

			get
			{

				return this.key;
			}
			set
			{

				this.key = value;
			}
		}

		public string DisplayValue
		{

			get
			{

				return this.displayValue;
			}
			set
			{

				this.displayValue = value;
			}
		}

		public string Details
		{

			get
			{

				return this.details;
			}
			set
			{

				this.details = value;
			}
		}

		public string Id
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
	}
	/// <summary>
	/// Four doubles that default to 0; as a class without an Equals override, two instances with
	/// equal values still compare unequal with ==.
	/// </summary>
	public class DoubleFour
	{
		private double x;

		private double y;

		private double z;

		private double w;
	
		public double X
		{
			get { return x; }
			set { x = value; }
		}
		
		public double Y
		{
			get { return y; }
			set { y = value; }
		}
		
		public double Z
		{
			get { return z; }
			set { z = value; }
		}
		
		public double W
		{
			get { return w; }
			set { w = value; }
		}
	}

	public class DoubleThree
	{
		private double x;

		private double y;

		private double z;
	
		public double X
		{
			get { return x; }
			set { x = value; }
		}
		
		public double Y
		{
			get { return y; }
			set { y = value; }
		}
		
		public double Z
		{
			get { return z; }
			set { z = value; }
		}
	}
	/// <summary>
	/// Like DoubleThree and DoubleFour, a reference type, so passing it shares one mutable
	/// instance.
	/// </summary>
	public class DoubleTwo
	{
		private double x;

		private double y;
	
		public double X
		{

			get
			{

				return this.x;
			}
			set
			{

				this.x = value;
			}
		}

		public double Y
		{

			get
			{

				return this.y;
			}
			set
			{

				this.y = value;
			}
		}
	}
	/// <summary>
	/// Selection for a drawing export: one building model and lists of sheets, views and rooms.
	/// </summary>
	public class DrawingExportSettings
	{
		private ViewBuildingModel buildingModel;

		/// <summary>
		/// Sheets and Views share the ViewFragment type; nothing stops one fragment from appearing
		/// in both lists.
		/// </summary>
		private List<ViewFragment> sheets;

		private List<ViewFragment> views;

		private List<ViewRoom> rooms;

		public ViewBuildingModel BuildingModel
		{

			get
			{
				return this.buildingModel;
			}
			set
			{

				this.buildingModel = value;
			}
		}

		public List<ViewFragment> Sheets
		{
			get { return sheets; }
			set { sheets = value; }
		}

		public List<ViewFragment> Views
		{

			get
			{

				return this.views;
			}
			set
			{

				this.views = value;
			}
		}

		/// <summary>
		/// Optional when serialized; with no initializer the list stays null, not empty, unless
		/// set.
		/// </summary>
		[System.Runtime.Serialization.DataMember(IsRequired=false)]
		public List<ViewRoom> Rooms
		{

			get
			{

				return this.rooms;
			}
			set
			{

				this.rooms = value;
			}
		}
	}
}
