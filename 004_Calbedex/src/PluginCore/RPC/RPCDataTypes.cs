/*
 * Plain data classes that only hold values in public get/set properties, with no methods,
 * validation or shared state. Several members of BoxCADFile carry DataMember attributes with
 * IsRequired set to false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Bounds along three axes as min/max pairs; the class does not check that each minimum is at
    /// most its maximum.
    /// </summary>
    public class AppAABB
    {
        public double XMin { get; set; }

        public double XMax { get; set; }

        public double YMin { get; set; }

        public double YMax { get; set; }

        public double ZMin { get; set; }

        public double ZMax { get; set; }
    }

    public class BoxCADColumn
    {
        public int PropertyDefinitionMasterID { get; set; }

        public string Name { get; set; }

        public PropertyTypeEnum ValueType { get; set; }

        public int ColumnWidth { get; set; }

        /// <summary>
        /// Stays null until set, so readers must handle a missing list as well as an empty one.
        /// </summary>
        public List<AssetTypeEnum> Types { get; set; }
    }

    /// <summary>
    /// The project and site-rights IDs are nullable, so an entry can be built before either is
    /// known.
    /// </summary>
    public class BoxCADErrorLogEntry
    {
        public int? ProjectID { get; set; }

        public int? SiteRightsID { get; set; }

        public string ExceptionMessage { get; set; }

        public string ExceptionType { get; set; }

        public string StackTrace { get; set; }

        public string CustomMessage { get; set; }

        public string UserMessage { get; set; }

        public string Plugin { get; set; }

        public string PluginVersion { get; set; }

        public bool IsCritical { get; set; }

        public string errorTrackingID { get; set; }
    }

    /// <summary>
    /// The master, area-file, folder and status IDs are nullable, so a missing value is null rather
    /// than zero.
    /// </summary>
    public class BoxCADFile
    {
        public string Name { get; set; }

        /// <summary>
        /// IsRequired false lets this member be absent when data-contract rules apply.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get; set; }

        public string ExternalID { get; set; }

        public int? MasterID { get; set; }


        [DataMember(IsRequired = false)]
        public int? AreaFileID { get; set; }

        public int? FolderID { get; set; }

        public string Version { get; set; }

        public bool ModelFile { get; set; }

        public string AssetTypeName { get; set; }

        /// <summary>
        /// Null until assigned; holds BoxCADProperty values for this file.
        /// </summary>
        public List<BoxCADProperty> Properties { get; set; }

        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get; set; }

        [DataMember(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues { get; set; }

        [DataMember(IsRequired = false)]
        public int? SelectedStatusID { get; set; }

        public string Path { get; set; }
    }

    public class BoxCADFolder
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public int? ParentID { get; set; }

        public bool HasWritePermission { get; set; }
    }

    public class BoxCADPackageUploadItem
    {
        public int? PackageID { get; set; }

        public string PackageName { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// The string and date values sit side by side; nothing in the class links which one is filled
    /// to PropertyType.
    /// </summary>
    public class BoxCADProperty
    {
        public int PropertyDefinitionMasterID { get; set; }

        public PropertyTypeEnum PropertyType { get; set; }

        public string DummyString { get; set; }

        public DateTime? DummyDateTime { get; set; }

        public List<string> DropdownValues { get; set; }

        public string PropertyName { get; set; }
    }
}
