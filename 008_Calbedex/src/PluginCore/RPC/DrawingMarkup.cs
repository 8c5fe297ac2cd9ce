/*
 * Represents one markup shape on a drawing as a data object: identifiers that link it to files,
 * revisions and sets, a shape type with its list of coordinates, and optional styling, label,
 * arrow and measurement fields. Every property passes straight through to a private field, with no
 * validation or derived values. Nullable members and those marked optional can be absent, while
 * the plain int, double and bool members always hold a value, which is 0 or false when never set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class DrawingMarkup
	{
		/// <summary>
		/// ID and MasterID are nullable and marked optional, so an instance can be sent with both
		/// left null.
		/// </summary>
		[DataMember(IsRequired=false)]
		public int? ID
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

		[DataMember(IsRequired=false)]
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

		/// <summary>
		/// Unlike the other identifiers, FSFileMasterID is a non-nullable int, so it is always
		/// present and reads 0 when never set.
		/// </summary>
		public int FSFileMasterID
		{
			get
			{
				return this.fsFileMasterID;
			}
			set
			{
				this.fsFileMasterID = value;
			}
		}

		public int? FSFileUploadID
		{
			get
			{
				return this.fsFileUploadID;
			}
			set
			{
				this.fsFileUploadID = value;
			}
		}

		public int? FSAreaFileRevisionID
		{
			get
			{
				return this.fsAreaFileRevisionID;
			}
			set
			{
				this.fsAreaFileRevisionID = value;
			}
		}

		public int? MarkupSetID
		{
			get
			{
				return this.markupSetID;
			}
			set
			{
				this.markupSetID = value;
			}
		}

		public BuildMarkupShapeTypeEnum ShapeType
		{
			get
			{
				return this.shapeType;
			}
			set
			{
				this.shapeType = value;
			}
		}

		/// <summary>
		/// The setter keeps the caller's list itself rather than a copy, so adding to that list
		/// later changes this markup; the list is null until assigned.
		/// </summary>
		public List<MarkupCoordinate> Coordinates
		{
			get
			{
				return this.coordinates;
			}
			set
			{
				this.coordinates = value;
			}
		}

		[DataMember(IsRequired=false)]
		public double? Rotation
		{
			get
			{
				return this.rotation;
			}
			set
			{
				this.rotation = value;
			}
		}

		[DataMember(IsRequired=false)]
		public string Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}

		[DataMember(IsRequired=false)]
		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		[DataMember(IsRequired=false)]
		public double? FontSize
		{
			get
			{
				return this.fontSize;
			}
			set
			{
				this.fontSize = value;
			}
		}

		/// <summary>
		/// Each size has a plain and a Mapspace variant stored in separate fields, and nothing here
		/// keeps the two in step.
		/// </summary>
		[DataMember(IsRequired=false)]
		public double? FontSizeMapspace
		{
			get
			{
				return this.fontSizeMapspace;
			}
			set
			{
				this.fontSizeMapspace = value;
			}
		}

		/// <summary>
		/// LabelPosition, LabelAttachmentPosition and MeasurementOffsetVec are MarkupCoordinate
		/// references that stay null when not supplied.
		/// </summary>
		[DataMember(IsRequired=false)]
		public MarkupCoordinate LabelPosition
		{
			get
			{
				return this.labelPosition;
			}
			set
			{
				this.labelPosition = value;
			}
		}

		[DataMember(IsRequired=false)]
		public MarkupCoordinate LabelAttachmentPosition
		{
			get
			{
				return this.labelAttachmentPosition;
			}
			set
			{
				this.labelAttachmentPosition = value;
			}
		}

		/// <summary>
		/// Both line thickness values are non-nullable, so unlike the font and arrow sizes they
		/// cannot be absent and default to 0.
		/// </summary>
		public double LineThickness
		{
			get
			{
				return this.lineThickness;
			}
			set
			{
				this.lineThickness = value;
			}
		}

		public double LineThicknessMapspace
		{
			get
			{
				return this.lineThicknessMapspace;
			}
			set
			{
				this.lineThicknessMapspace = value;
			}
		}

		[DataMember(IsRequired=false)]
		public double? ArrowHeadLength
		{
			get
			{
				return this.arrowHeadLength;
			}
			set
			{
				this.arrowHeadLength = value;
			}
		}

		[DataMember(IsRequired=false)]
		public double? ArrowHeadLengthMapspace
		{
			get
			{
				return this.arrowHeadLengthMapspace;
			}
			set
			{
				this.arrowHeadLengthMapspace = value;
			}
		}

		[DataMember(IsRequired=false)]
		public MarkupCoordinate MeasurementOffsetVec
		{
			get
			{
				return this.measurementOffsetVec;
			}
			set
			{
				this.measurementOffsetVec = value;
			}
		}

		public bool Published
		{
			get
			{
				return this.published;
			}
			set
			{
				this.published = value;
			}
		}

		/// <summary>
		/// The property name is lowercase, so name-based mapping sees it as pageNumber while the
		/// value is stored in pageNumberValue.
		/// </summary>
		public int? pageNumber
		{
			get
			{
				return this.pageNumberValue;
			}
			set
			{
				this.pageNumberValue = value;
			}
		}

		[DataMember(IsRequired=false)]
		public int? StampFileID
		{
			get
			{
				return this.stampFileID;
			}
			set
			{
				this.stampFileID = value;
			}
		}

		private int? id;

		private int? masterID;

		private int fsFileMasterID;

		private int? fsFileUploadID;

		private int? fsAreaFileRevisionID;

		private int? markupSetID;

		private BuildMarkupShapeTypeEnum shapeType;

		private List<MarkupCoordinate> coordinates;

		private double? rotation;

		private string color;

		private string label;

		private double? fontSize;

		private double? fontSizeMapspace;

		private MarkupCoordinate labelPosition;

		private MarkupCoordinate labelAttachmentPosition;

		private double lineThickness;

		private double lineThicknessMapspace;

		private double? arrowHeadLength;

		private double? arrowHeadLengthMapspace;

		private MarkupCoordinate measurementOffsetVec;

		private bool published;

		private int? pageNumberValue;

		private int? stampFileID;
	}
}
