using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	/// <summary>
	/// The parameters of an axis-aligned bounding box
	/// </summary>
	public class AppAABB
	{
		/// <summary>
		/// Lower X boundary.
		/// </summary>
		public double XMin { get; set; }
        
       /// <summary>
        /// Upper X boundary.
        /// </summary>
		public double XMax { get; set; }
        
        /// <summary>
        /// Lower Y boundary.
        /// </summary>
		public double YMin { get; set; }
        
       /// <summary>
        /// Upper Y boundary.
        /// </summary>
		public double YMax { get; set; }
        
        /// <summary>
        /// Lower Z boundary.
        /// </summary>
		public double ZMin { get; set; }
        
       /// <summary>
        /// Upper Z boundary.
        /// </summary>
		public double ZMax { get; set; }
        
    }
	/// <summary>
	/// Describes a single column of the CAD property mapping
	/// </summary>
	public class BoxCADColumn
	{
		/// <summary>
		/// ID of the property that should be mapped
		/// </summary>
		public EntityID PropertyDefinitionMasterID { get; set; }
        
       /// <summary>
        /// Name of the property that should be mapped
        /// </summary>
		public string Name { get; set; }
        
        /// <summary>
        /// Type of the mapping
        /// </summary>
		public PropertyTypeEnum ValueType { get; set; }
        
        /// <summary>
        /// Desired width of the mapping column in the table view
        /// </summary>
		public int ColumnWidth { get; set; }
        
        /// <summary>
        /// List of allowed file types that this property mapping should be applied to. Empty list represents all types
        /// </summary>
		public List<AssetTypeEnum> Types { get; set; }
        
    }
	/// <summary>
	/// Describes one CAD file
	/// </summary>
	public class BoxCADFile
	{
		/// <summary>
		/// The name of the CAD file.
		/// </summary>
		public string Name { get; set; }
        
       /// <summary>
        /// The name of the file on BOX.com. Only used in certain error situations to better inform the user. This value is not set by the plugin - it's returned by Calbedex in situations where a new filename is necessary.
        /// </summary>
		[DataMember(IsRequired=false)]
		public string ExistingBoxName { get; set; }
        
        /// <summary>
        /// External ID of the CAD file.
        /// </summary>
		public string ExternalID { get; set; }
        
        /// <summary>
        /// ID of the partner's CAD file (box).
        /// </summary>
		public EntityID? MasterID { get; set; }
        
        /// <summary>
        /// The ID of the Drawing Area file (only used for dwg files with inserted xreferences from the Drawing Area)
        /// </summary>
		[DataMember(IsRequired=false)]
		public EntityID? AreaFileID { get; set; }
        
        /// <summary>
        /// ID of the partner's folder.
        /// </summary>
		public EntityID? FolderID { get; set; }
        
        /// <summary>
        /// Version of the CAD file.
        /// </summary>
		public string Version { get; set; }
        
        /// <summary>
        /// Flag if the file is a model file.
        /// </summary>
		public bool ModelFile { get; set; }
        
        /// <summary>
        /// The file type - as defined by Calbedex.
        /// </summary>
		public string AssetTypeName { get; set; }
        
        /// <summary>
        /// Properties defining the CAD file (box).
        /// </summary>
		public List<BoxCADProperty> Properties { get; set; }
        
        /// <summary>
        /// Indication of whether the box requires a status code choice from the user.
        /// </summary>
		[DataMember(IsRequired=false)]
		public bool StatusCodeRequired { get; set; }
        
        /// <summary>
        /// All status codes that can be selected in this drawing area. This is just information, and it cannot be set.
        /// </summary>
		[DataMember(IsRequired=false)]
		public List<KeyValueRPC_IDString> SelectableStatusKeyValues { get; set; }
        
        /// <summary>
        /// The selected status code ID for this drawing area.
        /// </summary>
		[DataMember(IsRequired=false)]
		public EntityID? SelectedStatusID { get; set; }
        
        /// <summary>
        /// Path of the CAD file (box).
        /// </summary>
		public string Path { get; set; }
        
    }
	/// <summary>
	/// Describes one CAD folder
	/// </summary>
	public class BoxCADFolder
	{
		/// <summary>
		/// ID of the CAD folder.
		/// </summary>
		public EntityID ID { get; set; }
        
       /// <summary>
        /// Name of the folder - defined by Calbedex.
        /// </summary>
		public string Name { get; set; }
        
        /// <summary>
        /// ParentID of the CAD folder. Not specified when root folder.
        /// </summary>
		public EntityID? ParentID { get; set; }
        
        /// <summary>
        /// Flag if the user / CAD browser plugin has write permission on this CAD folder.
        /// </summary>
		public bool HasWritePermission { get; set; }
        
        /// <summary>
        /// Metadata required on file in this folder if the file is a drawing (CAD).
        /// </summary>
		[DataMember(IsRequired=false)]
		public List<EntityID> RequiredDrawingMetadata { get; set; }
        
        /// <summary>
        /// Metadata required on file in this folder if the file is a model.
        /// </summary>
		[DataMember(IsRequired=false)]
		public List<EntityID> RequiredModelMetadata { get; set; }
        
    }
	/// <summary>
	/// Describes one package of files.
	/// </summary>
	public class BoxCADPackageUploadItem
	{
		/// <summary>
		/// ID of the upload to the web client.
		/// </summary>
		public long? PackageID { set; get; }
        
       /// <summary>
        /// Name of the underlying Uploadpackage
        /// </summary>
		public string PackageName { set; get; }
        
        /// <summary>
        /// Further information about this package that could be useful for the end user.
        /// </summary>
		public string Description { set; get; }
        
    }
	/// <summary>
	/// Describes one property of a CAD file
	/// </summary>
	public class BoxCADProperty
	{
		/// <summary>
		/// ID of the CAD property.
		/// </summary>
		public EntityID PropertyDefinitionMasterID { get; set; }
        
       /// <summary>
        /// The PropertyType of this property. The Value of the property is set by using one of the following Dummy-fields. ValueType=String: Use DummyString. ValueType=DateTime: Use DummyDateTime. ValueType=Dropdown: Use DummyString and set it to one of the DropDownValues.
        /// </summary>
		public PropertyTypeEnum PropertyType { get; set; }
        
        /// <summary>
        /// String value of the CAD property (File property in PluginsDll)
        /// </summary>
		public string DummyString { get; set; }
        
        /// <summary>
        /// DateTime value of the CAD property (File property in PluginsDll)
        /// </summary>
		public DateTime? DummyDateTime { get; set; }
        
        /// <summary>
        /// In situations of dropdown property values, this list contains the possible dropdown values - and if set, the DummyString must contain exactly one of these
        /// </summary>
		public List<string> DropdownValues { get; set; }
        
        /// <summary>
        /// Name of the CAD property as defined by Calbedex.
        /// </summary>
		public string PropertyName { get; set; }
        
    }
}
