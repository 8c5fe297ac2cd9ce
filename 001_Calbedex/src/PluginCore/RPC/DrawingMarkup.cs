/*
 * Carries one markup shape on a file page: its identifiers, shape type, coordinate list, styling
 * such as colour, line thickness and font size, label placement, arrow and measurement details,
 * publish flag, page number and an optional stamp file. Several sizes come in pairs, a plain value
 * and one with a Mapspace suffix, and the class stores both without relating them. Every property
 * is a plain field wrapper that enforces nothing. The non-nullable FSFileMasterID, ShapeType,
 * LineThickness, LineThicknessMapspace and Published always hold a value, defaulting to 0, the
 * enum's zero value or false.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;


namespace PluginCore.RPC
{
    public class DrawingMarkup
    {
        /// <summary>
        /// Null leaves the ID unset, which is distinct from an ID of 0.
        /// </summary>
        private int? id;

        private int? masterID;

        /// <summary>
        /// Unlike the other IDs this one is not nullable, so a markup where it was never assigned
        /// reports 0 here rather than null.
        /// </summary>
        private int fsFileMasterID;

        private int? fsFileUploadID;

        private int? fsAreaFileRevisionID;

        private int? markupSetID;

        /// <summary>
        /// Defaults to the enum's zero value, so a markup whose shape type was never assigned still
        /// reports a shape type.
        /// </summary>
        private BuildMarkupShapeTypeEnum shapeType;

        /// <summary>
        /// Null until assigned. The getter returns the stored list itself, so points a caller adds
        /// or removes change this markup directly.
        /// </summary>
        private List<MarkupCoordinate> coordinates;

        private double? rotation;

        private string color;

        private string label;

        private double? fontSize;

        private double? fontSizeMapspace;

        /// <summary>
        /// LabelPosition, LabelAttachmentPosition and MeasurementOffsetVec are held by reference,
        /// like Coordinates. If markups share one MarkupCoordinate, a later edit to it shows in all
        /// of them.
        /// </summary>
        private MarkupCoordinate labelPosition;

        private MarkupCoordinate labelAttachmentPosition;

        /// <summary>
        /// The plain and Mapspace thicknesses are independent fields. Setting one does not update
        /// the other, so each must be assigned on its own.
        /// </summary>
        private double lineThickness;

        private double lineThicknessMapspace;

        /// <summary>
        /// Unlike the thickness pair, this is nullable, so an absent arrowhead length reads as null
        /// instead of 0.
        /// </summary>
        private double? arrowHeadLength;

        private double? arrowHeadLengthMapspace;

        private MarkupCoordinate measurementOffsetVec;

        /// <summary>
        /// Defaults to false, so a new markup reads as unpublished until Published is set to true.
        /// </summary>
        private bool published;

        /// <summary>
        /// Stored under a different name from its property, pageNumber, which is the only member
        /// that reads or writes it.
        /// </summary>
        private int? pageNumberValue;

        /// <summary>
        /// Null leaves the stamp file unset, and any int that is stored comes back unchanged.
        /// </summary>
        private int? stampFileID;

        [DataMember(IsRequired = false)]
        public int? ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        [DataMember(IsRequired = false)]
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

        public int FSFileMasterID
        {
            get
            {
                return fsFileMasterID;
            }
            set
            {
                fsFileMasterID = value;
            }
        }

        public int? FSFileUploadID
        {
            get
            {
                return fsFileUploadID;
            }
            set
            {
                fsFileUploadID = value;
            }
        }

        public int? FSAreaFileRevisionID
        {
            get
            {
                return fsAreaFileRevisionID;
            }
            set
            {
                fsAreaFileRevisionID = value;
            }
        }

        public int? MarkupSetID
        {
            get
            {
                return markupSetID;
            }
            set
            {
                markupSetID = value;
            }
        }

        public BuildMarkupShapeTypeEnum ShapeType
        {
            get
            {
                return shapeType;
            }
            set
            {
                shapeType = value;
            }
        }

        public List<MarkupCoordinate> Coordinates
        {
            get
            {
                return coordinates;
            }
            set
            {
                coordinates = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double? Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                rotation = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double? FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double? FontSizeMapspace
        {
            get
            {
                return fontSizeMapspace;
            }
            set
            {
                fontSizeMapspace = value;
            }
        }

        [DataMember(IsRequired = false)]
        public MarkupCoordinate LabelPosition
        {
            get
            {
                return labelPosition;
            }
            set
            {
                labelPosition = value;
            }
        }

        [DataMember(IsRequired = false)]
        public MarkupCoordinate LabelAttachmentPosition
        {
            get
            {
                return labelAttachmentPosition;
            }
            set
            {
                labelAttachmentPosition = value;
            }
        }

        public double LineThickness
        {
            get
            {
                return lineThickness;
            }
            set
            {
                lineThickness = value;
            }
        }

        public double LineThicknessMapspace
        {
            get
            {
                return lineThicknessMapspace;
            }
            set
            {
                lineThicknessMapspace = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double? ArrowHeadLength
        {
            get
            {
                return arrowHeadLength;
            }
            set
            {
                arrowHeadLength = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double? ArrowHeadLengthMapspace
        {
            get
            {
                return arrowHeadLengthMapspace;
            }
            set
            {
                arrowHeadLengthMapspace = value;
            }
        }

        [DataMember(IsRequired = false)]
        public MarkupCoordinate MeasurementOffsetVec
        {
            get
            {
                return measurementOffsetVec;
            }
            set
            {
                measurementOffsetVec = value;
            }
        }

        public bool Published
        {
            get
            {
                return published;
            }
            set
            {
                published = value;
            }
        }

        public int? pageNumber
        {
            get
            {
                return pageNumberValue;
            }
            set
            {
                pageNumberValue = value;
            }
        }

        [DataMember(IsRequired = false)]
        public int? StampFileID
        {
            get
            {
                return stampFileID;
            }
            set
            {
                stampFileID = value;
            }
        }
    }
}
