/*
 * Plain data classes carried over the RPC layer: export settings that group a building model with
 * sheet, view and room lists; drawing metadata with three-component vectors; markup shapes with
 * coordinates and styling; and key-value enumeration items. No class holds logic, and every member
 * is an auto-property that callers set and read directly. DataMember(IsRequired = false) marks
 * members that a payload may leave out, and most of those use nullable types so an absent value
 * stays null.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class DrawingExportSettings
    {
        public ViewBuildingModel BuildingModel { get; set; }

        public System.Collections.Generic.List<ViewFragment> Sheets { get; set; }

        public System.Collections.Generic.List<ViewFragment> Views { get; set; }

        /// <summary>
        /// Rooms is optional, so a payload without it leaves the list null and readers must check
        /// before iterating.
        /// </summary>
        [DataMember(IsRequired = false)]
        public System.Collections.Generic.List<ViewRoom> Rooms { get; set; }
    }

    public class DrawingInfo
    {
        public string ExternalID { get; set; }

        public string LevelExternalID { get; set; }

        public string Name { get; set; }

        public string DrawingNumber { get; set; }

        public bool Mapped { get; set; }

        /// <summary>
        /// Null means no elevation was given; it is not the same as an elevation of zero.
        /// </summary>
        public double? OriginalElevation { get; set; }

        public DrawingInfoVec3 Origin { get; set; }

        public DrawingInfoVec3 UVec { get; set; }

        public DrawingInfoVec3 VVec { get; set; }

        public string Discipline { get; set; }

        public string SubDiscipline { get; set; }

        public DrawingTypeEnum Type { get; set; }

        /// <summary>
        /// A missing scale stays null, so code must not treat it as a scale of zero.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? Scale { get; set; }
    }

    public class DrawingInfoVec3
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }

    public class DrawingMarkup
    {
        /// <summary>
        /// ID and MasterID may be absent and stay null, unlike FSFileMasterID, which is a plain int
        /// and reads as 0 when never set.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? ID { get; set; }

        [DataMember(IsRequired = false)]
        public int? MasterID { get; set; }

        public int FSFileMasterID { get; set; }

        public int? FSFileUploadID { get; set; }

        public int? FSAreaFileRevisionID { get; set; }

        public int? MarkupSetID { get; set; }

        public BuildMarkupShapeTypeEnum ShapeType { get; set; }

        /// <summary>
        /// This class puts no limit on how many points Coordinates holds, and it does not check
        /// them against ShapeType.
        /// </summary>
        public System.Collections.Generic.List<MarkupCoordinate> Coordinates { get; set; }

        [DataMember(IsRequired = false)]
        public double? Rotation { get; set; }

        [DataMember(IsRequired = false)]
        public string Color { get; set; }

        [DataMember(IsRequired = false)]
        public string Label { get; set; }

        /// <summary>
        /// Sizes come in pairs, one plain and one with the Mapspace suffix; font size and arrow
        /// head length are optional, while both line thickness values always carry a number and
        /// default to 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? FontSize { get; set; }

        [DataMember(IsRequired = false)]
        public double? FontSizeMapspace { get; set; }

        [DataMember(IsRequired = false)]
        public MarkupCoordinate LabelPosition { get; set; }

        [DataMember(IsRequired = false)]
        public MarkupCoordinate LabelAttachmentPosition { get; set; }

        public double LineThickness { get; set; }

        public double LineThicknessMapspace { get; set; }

        [DataMember(IsRequired = false)]
        public double? ArrowHeadLength { get; set; }

        [DataMember(IsRequired = false)]
        public double? ArrowHeadLengthMapspace { get; set; }

        [DataMember(IsRequired = false)]
        public MarkupCoordinate MeasurementOffsetVec { get; set; }

        public bool Published { get; set; }

        public int? pageNumber { get; set; }

        [DataMember(IsRequired = false)]
        public int? StampFileID { get; set; }
    }

    public class DrawingModelData
    {
        public ViewBuildingModel BuildingModel { get; set; }

        public string FragmentExternalID { get; set; }
    }

    public class EnumerationItem
    {
        public int? ExtraObjectID { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// Unlike EnumerationItem, this has no ExtraObjectID or Description but adds a severity and a
    /// non-nullable ParentID that defaults to 0 when unset.
    /// </summary>
    public class EnumerationItemSafety
    {
        /// <summary>
        /// Gets or sets key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Gets or sets severity
        /// </summary>
        public SeverityEnum SeverityLevel { get; set; }

        /// <summary>
        /// Gets or sets parentId
        /// </summary>
        public int ParentID { get; set; }
    }
}
