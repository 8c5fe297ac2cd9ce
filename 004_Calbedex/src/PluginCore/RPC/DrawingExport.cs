/*
 * Defines plain data-transfer classes for the RPC layer: drawing export settings, drawing
 * placement info and its vector type, drawing markups, drawing model data, and key/value
 * enumeration items. Each class keeps private backing fields behind public get/set properties that
 * have no logic, so a property always returns the value last assigned to it. Reference-typed
 * members stay null until a caller sets them. The classes link to one another through their
 * members: the settings and the model data each hold a ViewBuildingModel, DrawingInfo holds three
 * DrawingInfoVec3 values, and DrawingMarkup holds MarkupCoordinate values. Nullable members and
 * members marked [DataMember(IsRequired = false)] carry data that may be absent, while plain
 * value-type members default to zero or false.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC {

  /// <summary>
  /// Groups a building model with lists of sheet and view fragments and a list of rooms. None of
  /// the lists is created here, so a caller must assign each list before adding to it, and a
  /// consumer must expect any of them to be null.
  /// </summary>
  public class DrawingExportSettings {
    ViewBuildingModel buildingModel;
    List<ViewFragment> sheets;
    List<ViewFragment> views;
    List<ViewRoom> rooms;

    public ViewBuildingModel BuildingModel {
      get { return buildingModel; }
      set { buildingModel = value; }
    }
    public List<ViewFragment> Sheets {
      get { return sheets; }
      set { sheets = value; }
    }
    public List<ViewFragment> Views {
      get { return views; }
      set { views = value; }
    }
    /// <summary>
    /// Rooms is the only settings member flagged as not required, so a null list here is an
    /// expected state rather than an error.
    /// </summary>
    [DataMember(IsRequired = false)]
    public List<ViewRoom> Rooms {
      get { return rooms; }
      set { rooms = value; }
    }
  }

  /// <summary>
  /// Describes one drawing and where it is placed: its identifiers and level link, its name and
  /// number, its discipline and type, and an origin with two further vectors held as
  /// DrawingInfoVec3.
  /// </summary>
  public class DrawingInfo {
    string externalID;
    string levelExternalID;
    string name;
    string drawingNumber;
    bool mapped;
    /// <summary>
    /// Nullable, so an elevation that was never recorded stays distinct from a recorded elevation
    /// of 0.
    /// </summary>
    double? originalElevation;
    DrawingInfoVec3 origin;
    DrawingInfoVec3 uVec;
    DrawingInfoVec3 vVec;
    string discipline;
    string subDiscipline;
    /// <summary>
    /// Non-nullable enum, so an instance that was never assigned a type holds the enum's zero value
    /// instead of a missing marker.
    /// </summary>
    DrawingTypeEnum type;
    double? scale;

    public string ExternalID {
      get { return externalID; }
      set { externalID = value; }
    }
    public string LevelExternalID {
      get { return levelExternalID; }
      set { levelExternalID = value; }
    }
    public string Name {
      get { return name; }
      set { name = value; }
    }
    public string DrawingNumber {
      get { return drawingNumber; }
      set { drawingNumber = value; }
    }
    public bool Mapped {
      get { return mapped; }
      set { mapped = value; }
    }
    public double? OriginalElevation {
      get { return originalElevation; }
      set { originalElevation = value; }
    }
    public DrawingInfoVec3 Origin {
      get { return origin; }
      set { origin = value; }
    }
    public DrawingInfoVec3 UVec {
      get { return uVec; }
      set { uVec = value; }
    }
    public DrawingInfoVec3 VVec {
      get { return vVec; }
      set { vVec = value; }
    }
    public string Discipline {
      get { return discipline; }
      set { discipline = value; }
    }
    public string SubDiscipline {
      get { return subDiscipline; }
      set { subDiscipline = value; }
    }
    public DrawingTypeEnum Type {
      get { return type; }
      set { type = value; }
    }
    /// <summary>
    /// Optional like OriginalElevation, so a null scale means no scale was supplied.
    /// </summary>
    [DataMember(IsRequired = false)]
    public double? Scale {
      get { return scale; }
      set { scale = value; }
    }
  }

  /// <summary>
  /// A plain x/y/z triple of doubles; a new instance reads (0, 0, 0) until its components are set.
  /// </summary>
  public class DrawingInfoVec3 {
    double x;
    double y;
    double z;

    public double X {
      get { return x; }
      set { x = value; }
    }
    public double Y {
      get { return y; }
      set { y = value; }
    }
    public double Z {
      get { return z; }
      set { z = value; }
    }
  }

  /// <summary>
  /// Carries one markup shape: its identity, the file, revision and set it belongs to, its shape
  /// type and coordinate list, styling and label placement, and its publication and page state.
  /// </summary>
  public class DrawingMarkup {
    int? id;
    int? masterID;
    /// <summary>
    /// Unlike the other identifiers, FSFileMasterID is a plain int, so it always has a value and
    /// reads 0 when unassigned, whereas ID and MasterID stay null for a markup that has none yet.
    /// </summary>
    int fsFileMasterID;
    int? fsFileUploadID;
    int? fsAreaFileRevisionID;
    int? markupSetID;
    BuildMarkupShapeTypeEnum shapeType;
    List<MarkupCoordinate> coordinates;
    double? rotation;
    string color;
    string label;
    double? fontSize;
    double? fontSizeMapspace;
    MarkupCoordinate labelPosition;
    MarkupCoordinate labelAttachmentPosition;
    /// <summary>
    /// Each of these measures comes as a plain value and a Mapspace value. Both line thickness
    /// values are non-nullable and always hold a number, while the font size and arrow head length
    /// pairs are nullable and may be absent.
    /// </summary>
    double lineThickness;
    double lineThicknessMapspace;
    double? arrowHeadLength;
    double? arrowHeadLengthMapspace;
    MarkupCoordinate measurementOffsetVec;
    bool published;
    int? page;
    int? stampFileID;

    [DataMember(IsRequired = false)]
    public int? ID {
      get { return id; }
      set { id = value; }
    }
    [DataMember(IsRequired = false)]
    public int? MasterID {
      get { return masterID; }
      set { masterID = value; }
    }
    public int FSFileMasterID {
      get { return fsFileMasterID; }
      set { fsFileMasterID = value; }
    }
    public int? FSFileUploadID {
      get { return fsFileUploadID; }
      set { fsFileUploadID = value; }
    }
    public int? FSAreaFileRevisionID {
      get { return fsAreaFileRevisionID; }
      set { fsAreaFileRevisionID = value; }
    }
    public int? MarkupSetID {
      get { return markupSetID; }
      set { markupSetID = value; }
    }
    public BuildMarkupShapeTypeEnum ShapeType {
      get { return shapeType; }
      set { shapeType = value; }
    }
    public List<MarkupCoordinate> Coordinates {
      get { return coordinates; }
      set { coordinates = value; }
    }
    [DataMember(IsRequired = false)]
    public double? Rotation {
      get { return rotation; }
      set { rotation = value; }
    }
    [DataMember(IsRequired = false)]
    public string Color {
      get { return color; }
      set { color = value; }
    }
    [DataMember(IsRequired = false)]
    public string Label {
      get { return label; }
      set { label = value; }
    }
    [DataMember(IsRequired = false)]
    public double? FontSize {
      get { return fontSize; }
      set { fontSize = value; }
    }
    [DataMember(IsRequired = false)]
    public double? FontSizeMapspace {
      get { return fontSizeMapspace; }
      set { fontSizeMapspace = value; }
    }
    [DataMember(IsRequired = false)]
    public MarkupCoordinate LabelPosition {
      get { return labelPosition; }
      set { labelPosition = value; }
    }
    [DataMember(IsRequired = false)]
    public MarkupCoordinate LabelAttachmentPosition {
      get { return labelAttachmentPosition; }
      set { labelAttachmentPosition = value; }
    }
    public double LineThickness {
      get { return lineThickness; }
      set { lineThickness = value; }
    }
    public double LineThicknessMapspace {
      get { return lineThicknessMapspace; }
      set { lineThicknessMapspace = value; }
    }
    [DataMember(IsRequired = false)]
    public double? ArrowHeadLength {
      get { return arrowHeadLength; }
      set { arrowHeadLength = value; }
    }
    [DataMember(IsRequired = false)]
    public double? ArrowHeadLengthMapspace {
      get { return arrowHeadLengthMapspace; }
      set { arrowHeadLengthMapspace = value; }
    }
    [DataMember(IsRequired = false)]
    public MarkupCoordinate MeasurementOffsetVec {
      get { return measurementOffsetVec; }
      set { measurementOffsetVec = value; }
    }
    public bool Published {
      get { return published; }
      set { published = value; }
    }
    /// <summary>
    /// The public name is pageNumber even though the backing field is page, so a serializer that
    /// names members after their properties writes and reads pageNumber.
    /// </summary>
    public int? pageNumber {
      get { return page; }
      set { page = value; }
    }
    [DataMember(IsRequired = false)]
    public int? StampFileID {
      get { return stampFileID; }
      set { stampFileID = value; }
    }
  }

  /// <summary>
  /// Pairs a building model with the external ID of one fragment; neither value is checked, so
  /// either may be null.
  /// </summary>
  public class DrawingModelData {
    ViewBuildingModel buildingModel;
    string fragmentExternalID;

    public ViewBuildingModel BuildingModel {
      get { return buildingModel; }
      set { buildingModel = value; }
    }
    public string FragmentExternalID {
      get { return fragmentExternalID; }
      set { fragmentExternalID = value; }
    }
  }

  /// <summary>
  /// A key/value entry with a description; ExtraObjectID is nullable, so an item can have no such
  /// ID.
  /// </summary>
  public class EnumerationItem {
    int? extraObjectID;
    string key;
    string itemValue;
    string description;

    public int? ExtraObjectID {
      get { return extraObjectID; }
      set { extraObjectID = value; }
    }
    public string Key {
      get { return key; }
      set { key = value; }
    }
    public string Value {
      get { return itemValue; }
      set { itemValue = value; }
    }
    public string Description {
      get { return description; }
      set { description = value; }
    }
  }

  /// <summary>
  /// A key/value entry with a SeverityEnum level and a ParentID. ParentID is a plain int, so an
  /// entry that was never assigned a parent reads 0 rather than null.
  /// </summary>
  public class EnumerationItemSafety {
    string key;
    string itemValue;
    SeverityEnum severityLevel;
    int parentID;

    public string Key {
      get { return key; }
      set { key = value; }
    }
    public string Value {
      get { return itemValue; }
      set { itemValue = value; }
    }
    public SeverityEnum SeverityLevel {
      get { return severityLevel; }
      set { severityLevel = value; }
    }
    public int ParentID {
      get { return parentID; }
      set { parentID = value; }
    }
  }
}
