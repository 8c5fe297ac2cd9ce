using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// One markup shape on a drawing. Flat-drawing sizes are in pixels and model-space sizes are in
    /// meters, each kept in its own member.
    /// </summary>
    public class DrawingMarkup
    {
        private int? idBacking;
        private int? masterIDBacking;
        /// <summary>
        /// Unlike the other file IDs this one is not nullable, so an unset value reads as 0 rather
        /// than null.
        /// </summary>
        private int fsFileMasterIDBacking;
        private int? fsFileUploadIDBacking;
        private int? fsAreaFileRevisionIDBacking;
        private int? markupSetIDBacking;
        private BuildMarkupShapeTypeEnum shapeTypeBacking;
        private List<MarkupCoordinate> coordinatesBacking;
        /// <summary>
        /// In radians, so a value of 90 degrees must be sent as about 1.5708.
        /// </summary>
        private double? rotationBacking;
        private string colorBacking;
        private string labelBacking;
        /// <summary>
        /// FontSize applies to flat drawings and FontSizeMapspace to model space; either may be
        /// null on its own.
        /// </summary>
        private double? fontSizeBacking;
        private double? fontSizeMapspaceBacking;
        private MarkupCoordinate labelPositionBacking;
        private MarkupCoordinate labelAttachmentPositionBacking;
        /// <summary>
        /// The line thicknesses are not nullable and default to 0, unlike the nullable arrow-head
        /// lengths.
        /// </summary>
        private double lineThicknessBacking;
        private double lineThicknessMapspaceBacking;
        private double? arrowHeadLengthBacking;
        private double? arrowHeadLengthMapspaceBacking;
        /// <summary>
        /// Used only by measurement markups; other shape types may leave it null.
        /// </summary>
        private MarkupCoordinate measurementOffsetVecBacking;
        private bool publishedBacking;
        /// <summary>
        /// The lower-case name is part of the serialized shape as it stands, so renaming it changes
        /// the wire member name.
        /// </summary>
        private int? pageNumberBacking;
        private int? stampFileIDBacking;

        /// <summary>
        /// The stored ID of the markup object in the SQL system
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? ID { get { return idBacking; } set { idBacking = value; } }

        /// <summary>
        /// SQL ID of the Master Markup to which this group belongs.
        /// Null if the markup is empty, or is like a rectangle where no Master markup is needed.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? MasterID { get { return masterIDBacking; } set { masterIDBacking = value; } }

        /// <summary>
        /// Scaled inverted file ID to establish to which the scaled drawing the markup is related
        /// </summary>
        public int FSFileMasterID { get { return fsFileMasterIDBacking; } set { fsFileMasterIDBacking = value; } }

        /// <summary>
        /// Unscaled/raw file ID for the file being marked up (if available)
        /// </summary>
        public int? FSFileUploadID { get { return fsFileUploadIDBacking; } set { fsFileUploadIDBacking = value; } }

        /// <summary>
        /// Id for file within radial frame work system
        /// </summary>
        public int? FSAreaFileRevisionID { get { return fsAreaFileRevisionIDBacking; } set { fsAreaFileRevisionIDBacking = value; } }

        /// <summary>
        /// Optional indicator of markup grouping by job hazard analysis (used only for safety forms)
        /// </summary>
        public int? MarkupSetID { get { return markupSetIDBacking; } set { markupSetIDBacking = value; } }

        /// <summary>
        /// Id for the underlying shape type, normal, revision cloud, callout, etc
        /// </summary>
        public BuildMarkupShapeTypeEnum ShapeType { get { return shapeTypeBacking; } set { shapeTypeBacking = value; } }

        /// <summary>
        /// Points of shape as defined in the annotation definition
        /// </summary>
        public List<MarkupCoordinate> Coordinates { get { return coordinatesBacking; } set { coordinatesBacking = value; } }

        /// <summary>
        /// Rotation of the arrow head in radians
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? Rotation { get { return rotationBacking; } set { rotationBacking = value; } }

        /// <summary>
        /// Hexadecimal color code for shape object
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Color { get { return colorBacking; } set { colorBacking = value; } }

        /// <summary>
        /// Text shown for labels and measurements
        /// </summary>
        [DataMember(IsRequired = false)]
        public string Label { get { return labelBacking; } set { labelBacking = value; } }

        /// <summary>
        /// Font size for flat, full screen drawings
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? FontSize { get { return fontSizeBacking; } set { fontSizeBacking = value; } }

        /// <summary>
        /// Font size for model space drawings
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? FontSizeMapspace { get { return fontSizeMapspaceBacking; } set { fontSizeMapspaceBacking = value; } }

        /// <summary>
        /// Position of label in relation to the root position
        /// </summary>
        [DataMember(IsRequired = false)]
        public MarkupCoordinate LabelPosition { get { return labelPositionBacking; } set { labelPositionBacking = value; } }

        /// <summary>
        /// Ending Position of a leading arrow in relation to the root position
        /// </summary>
        [DataMember(IsRequired = false)]
        public MarkupCoordinate LabelAttachmentPosition { get { return labelAttachmentPositionBacking; } set { labelAttachmentPositionBacking = value; } }

        /// <summary>
        /// Thickness of the outline in pixels - used only in flat, 2d drawings. Not used in model space drawings.
        /// </summary>
        public double LineThickness { get { return lineThicknessBacking; } set { lineThicknessBacking = value; } }

        /// <summary>
        /// Thickness of the outline in meters - used only in model space drawings. Not used in flat, 2d drawings
        /// </summary>
        public double LineThicknessMapspace { get { return lineThicknessMapspaceBacking; } set { lineThicknessMapspaceBacking = value; } }

        /// <summary>
        /// Arrow head size in pixels - used only in flat, 2d drawings. Not used in model space drawings.
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? ArrowHeadLength { get { return arrowHeadLengthBacking; } set { arrowHeadLengthBacking = value; } }

        /// <summary>
        /// Arrow head size in meters - used only in model space drawings. Not used in flat, 2d drawings
        /// </summary>
        [DataMember(IsRequired = false)]
        public double? ArrowHeadLengthMapspace { get { return arrowHeadLengthMapspaceBacking; } set { arrowHeadLengthMapspaceBacking = value; } }

        /// <summary>
        /// Distance between beginning and ending points for a measurement,
        /// this only applies to measurement markups.
        /// </summary>
        [DataMember(IsRequired = false)]
        public MarkupCoordinate MeasurementOffsetVec { get { return measurementOffsetVecBacking; } set { measurementOffsetVecBacking = value; } }

        /// <summary>
        /// Flag that indicates if the markup is published or not.
        /// </summary>
        public bool Published { get { return publishedBacking; } set { publishedBacking = value; } }

        /// <summary>
        /// Page number.
        /// Set value only for markups on sheets. NULL for the rest of markups.
        /// </summary>
        public int? pageNumber { get { return pageNumberBacking; } set { pageNumberBacking = value; } }

        /// <summary>
        /// The ID of the stamp not including the existing one in the Sheet.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? StampFileID { get { return stampFileIDBacking; } set { stampFileIDBacking = value; } }

    }
}
