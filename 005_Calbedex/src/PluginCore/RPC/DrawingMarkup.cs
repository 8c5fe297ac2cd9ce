/*
 * Flat, mutable record for one drawing markup: its IDs and file or revision links, shape type and
 * coordinate list, colour, label, font, line and arrow-head sizing, label and measurement
 * positions, publication flag, page number and stamp file. No method here reads, checks or
 * converts these values, and each property passes straight through to its backing field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Drawing;
using SkiaSharp;
using Newtonsoft.Json;
using SharpFont;

namespace PluginCore.RPC
{
    public class DrawingMarkup
    {
        /// <summary>
        /// The nullable ints let a missing reference stay distinct from 0; fileMasterID is a plain
        /// int and reads as 0 when unset.
        /// </summary>
        private int? id;
        private int? masterID;
		private int fileMasterID;
		private int? fsFileUploadID;
		private int? fsAreaFileRevisionID;
		private int? markupSetID;
		private BuildMarkupShapeTypeEnum shapeType;
        /// <summary>
        /// Null until assigned; nothing here checks that the number of points suits the shape type.
        /// </summary>
        private List<MarkupCoordinate> coordinates;
        private double? rotation;
		private string color;
		private string label;
		/// <summary>
		/// Each size has a second "mapspace" field that is stored separately, and nothing in this
		/// class derives one value from the other.
		/// </summary>
		private double? fontSize;
		private double? fontSizeMapspace;
        private MarkupCoordinate labelPosn;
		private MarkupCoordinate labelAttachmentPosn;
		/// <summary>
		/// The line thickness pair is not nullable, unlike font size and arrow-head length, so an
		/// unset thickness reads as 0 rather than null.
		/// </summary>
		private double lineThickness;
		private double lineThicknessMapSpace;
        private double? arrowHeadLength;
		private double? arrowHeadLengthMapspace;
        private MarkupCoordinate measOffsetVec;
		/// <summary>
		/// Defaults to false, so a new markup counts as unpublished until set.
		/// </summary>
		private bool published;
		private int? pgNo;
		private int? stampFileId;
		[DataMember(IsRequired = false)]
		public int? ID { get => id; set => id = value; }
		[DataMember(IsRequired = false)]
		public int? MasterID { get => masterID; set => masterID = value; }
		public int FSFileMasterID { get => fileMasterID; set => fileMasterID = value; }
        public int? FSFileUploadID { get => fsFileUploadID; set => fsFileUploadID = value; }
        public int? FSAreaFileRevisionID { get => fsAreaFileRevisionID; set => fsAreaFileRevisionID = value; }
        public int? MarkupSetID { get => markupSetID; set => markupSetID = value; }
        public BuildMarkupShapeTypeEnum ShapeType { get => shapeType; set => shapeType = value; }
        public List<MarkupCoordinate> Coordinates { get => coordinates; set => coordinates = value; }
        [DataMember(IsRequired = false)]
        public double? Rotation { get => rotation; set => rotation = value; }
        [DataMember(IsRequired = false)]
        public string Color { get => color; set => color = value; }
        [DataMember(IsRequired = false)]
        public string Label { get => label; set => label = value; }
        [DataMember(IsRequired = false)]
        public double? FontSize { get => fontSize; set => fontSize = value; }
        [DataMember(IsRequired = false)]
        public double? FontSizeMapspace { get => fontSizeMapspace; set => fontSizeMapspace = value; }
        [DataMember(IsRequired = false)]
        public MarkupCoordinate LabelPosition { get => labelPosn; set => labelPosn = value; }
        [DataMember(IsRequired = false)]
        public MarkupCoordinate LabelAttachmentPosition { get => labelAttachmentPosn; set => labelAttachmentPosn = value; }
        public double LineThickness { get => lineThickness; set => lineThickness = value; }
        public double LineThicknessMapspace { get => lineThicknessMapSpace; set => lineThicknessMapSpace = value; }
        [DataMember(IsRequired = false)]
        public double? ArrowHeadLength { get => arrowHeadLength; set => arrowHeadLength = value; }
        [DataMember(IsRequired = false)]
        public double? ArrowHeadLengthMapspace { get => arrowHeadLengthMapspace; set => arrowHeadLengthMapspace = value; }
        [DataMember(IsRequired = false)]
        public MarkupCoordinate MeasurementOffsetVec { get => measOffsetVec; set => measOffsetVec = value; }
        public bool Published { get => published; set => published = value; }
        /// <summary>
        /// This property name is lower-case, unlike its neighbours, and name-based serializers use
        /// that spelling as it stands by default.
        /// </summary>
        public int? pageNumber { get => pgNo; set => pgNo = value; }
        [DataMember(IsRequired = false)]
        public int? StampFileID { get => stampFileId; set => stampFileId = value; }
    }
}
