/*
 * Carries the saved view for one comment location: camera pose and projection, clipping planes,
 * the selected, colored and peeled elements, a snapshot image with its cache path, and building,
 * branch and location-state values. Each property only reads or writes its own backing field, with
 * no checks, conversion or change notification. There is no constructor, so every field starts at
 * its default, and the lists and the snapshot stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models;

public class BoxCommentLocationModel
{
  private string guid;
  private PostLocationImage snapshot;
  private string snapshotCachePath;
  /// <summary>
  /// Nullable, so an index that was never assigned reads as null and stays distinct from a real
  /// index of 0.
  /// </summary>
  private int? index;
  private DoubleVector3 viewPoint;
  private DoubleVector3 direction;
  private DoubleVector3 upVector;
  private double? aspectRatio;
  /// <summary>
  /// Unlike the nullable aspect ratio and scale beside it, this has no null state, so a location
  /// that never sets it reads a field of view of 0.
  /// </summary>
  private double fieldOfView;
  private double? viewToWorldScale;
  private ProjectionKind cameraProjectionType;
  /// <summary>
  /// This list and the three element lists below stay null until assigned. The setter keeps the
  /// caller's list object itself, so later edits made through that reference show up here.
  /// </summary>
  private List<BoxCommentLocationModelClippingPlane> clippingPlanes;
  private List<BoxCommentLocationModelComponent> selectedElements;
  private List<BoxCommentLocationModelColoring> colorMappings;
  private List<BoxCommentLocationModelComponent> peelingElements;
  /// <summary>
  /// Reads false when never assigned.
  /// </summary>
  private bool elementsDefaultHidden;
  private string excessiveBcfComponentsMessage;
  private BuildingBaseId? buildingID;
  private BuildingBaseId? buildingBaseID;
  private string branchName;
  private ViewLocationState locationState;

  public string Guid
  {
    get => this.guid;
    set => this.guid = value;
  }

  public PostLocationImage Snapshot
  {
    get => this.snapshot;
    set => this.snapshot = value;
  }

  public string SnapshotCachePath
  {
    get => this.snapshotCachePath;
    set => this.snapshotCachePath = value;
  }

  public int? Index
  {
    get => this.index;
    set => this.index = value;
  }

  public DoubleVector3 ViewPoint
  {
    get => this.viewPoint;
    set => this.viewPoint = value;
  }

  public DoubleVector3 Direction
  {
    get => this.direction;
    set => this.direction = value;
  }

  public DoubleVector3 UpVector
  {
    get => this.upVector;
    set => this.upVector = value;
  }

  public double? AspectRatio
  {
    get => this.aspectRatio;
    set => this.aspectRatio = value;
  }

  public double FieldOfView
  {
    get => this.fieldOfView;
    set => this.fieldOfView = value;
  }

  public double? ViewToWorldScale
  {
    get => this.viewToWorldScale;
    set => this.viewToWorldScale = value;
  }

  public ProjectionKind CameraProjectionType
  {
    get => this.cameraProjectionType;
    set => this.cameraProjectionType = value;
  }

  public List<BoxCommentLocationModelClippingPlane> ClippingPlanes
  {
    get => this.clippingPlanes;
    set => this.clippingPlanes = value;
  }

  public List<BoxCommentLocationModelComponent> SelectedElements
  {
    get => this.selectedElements;
    set => this.selectedElements = value;
  }

  public List<BoxCommentLocationModelColoring> ColorMappings
  {
    get => this.colorMappings;
    set => this.colorMappings = value;
  }

  public List<BoxCommentLocationModelComponent> PeelingElements
  {
    get => this.peelingElements;
    set => this.peelingElements = value;
  }

  public bool ElementsDefaultHidden
  {
    get => this.elementsDefaultHidden;
    set => this.elementsDefaultHidden = value;
  }

  public string ExcessiveBcfComponentsMessage
  {
    get => this.excessiveBcfComponentsMessage;
    set => this.excessiveBcfComponentsMessage = value;
  }

  public BuildingBaseId? BuildingID
  {
    get => this.buildingID;
    set => this.buildingID = value;
  }

  public BuildingBaseId? BuildingBaseID
  {
    get => this.buildingBaseID;
    set => this.buildingBaseID = value;
  }

  public string BranchName
  {
    get => this.branchName;
    set => this.branchName = value;
  }

  public ViewLocationState LocationState
  {
    get => this.locationState;
    set => this.locationState = value;
  }
}
