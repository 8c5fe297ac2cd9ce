/*
 * Carries one markup shape on a drawing file: its identifiers, shape type and coordinate list, and
 * its styling (color, label, font size, line thickness, arrow head length). It also holds label
 * placement, a measurement offset, a publish flag, a page number and a stamp file ID. Every
 * property passes straight through to its field with no validation, so keeping the members
 * consistent is up to the code that fills and reads the object. Each size comes twice, once plain
 * and once with a Mapspace suffix, and the class sets the two independently and never converts one
 * into the other.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
  public class DrawingMarkup
  {
    /// <summary>
    /// The nullable IDs use null for no value. FSFileMasterID is a plain int, so it reads 0 when
    /// never set, which cannot be told apart from an explicit 0.
    /// </summary>
    private int? id;
    private int? masterID;
    private int fsFileMasterID;
    private int? fsFileUploadID;
    private int? fsAreaFileRevisionID;
    private int? markupSetID;
    private BuildMarkupShapeTypeEnum shapeType;
    /// <summary>
    /// Coordinates is kept by reference and may be null. The class puts no limit on its count and
    /// does not tie it to ShapeType.
    /// </summary>
    private List<MarkupCoordinate> coordinates;
    private double? rotation;
    private string color;
    private string label;
    private double? fontSize;
    private double? fontSizeMapspace;
    /// <summary>
    /// LabelPosition, LabelAttachmentPosition and MeasurementOffsetVec are separate
    /// MarkupCoordinate references. Any of them may be null, and none is derived from Coordinates.
    /// </summary>
    private MarkupCoordinate labelPosition;
    private MarkupCoordinate labelAttachmentPosition;
    /// <summary>
    /// LineThickness and LineThicknessMapspace are non-nullable, unlike the font size and arrow
    /// head pairs, so they read 0 when unset rather than null.
    /// </summary>
    private double lineThickness;
    private double lineThicknessMapspace;
    private double? arrowHeadLength;
    private double? arrowHeadLengthMapspace;
    private MarkupCoordinate measurementOffsetVec;
    /// <summary>
    /// Published is false until it is set, so an object built without it reads as unpublished.
    /// </summary>
    private bool published;
    private int? pageNumberValue;
    private int? stampFileID;

    /// <summary>
    /// DataMember with IsRequired = false sits only on some members: ID, MasterID, Rotation, Color,
    /// Label, the font and arrow sizes, both label positions, the offset vector and StampFileID.
    /// The other members carry no attribute.
    /// </summary>
    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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

    [DataMember(IsRequired = false)]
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
    /// The property is named pageNumber in lower camel case while its field is pageNumberValue, so
    /// code that binds by member name sees pageNumber.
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

    [DataMember(IsRequired = false)]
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
  }
}
