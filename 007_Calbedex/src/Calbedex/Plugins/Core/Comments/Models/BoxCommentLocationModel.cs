/*
 * Stores a saved view for a comment. It holds the camera vectors and projection, clipping planes,
 * selected, colored and peeled elements, a snapshot image and building references. It has no
 * logic, and every member is a plain settable property.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Calbedex.Plugins.Core.Comments.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
  public class BoxCommentLocationModel
  {
    public string Guid { get; set; }
    public PostLocationImage Snapshot { get; set; }
    public string SnapshotCachePath { get; set; }
    /// <summary>
    /// Index, AspectRatio, ViewToWorldScale and both building IDs are nullable, so each can stay
    /// null when unset. FieldOfView is not nullable and reads 0 instead.
    /// </summary>
    public int? Index { get; set; }
    public DoubleVector3 ViewPoint { get; set; }
    public DoubleVector3 Direction { get; set; }
    public DoubleVector3 UpVector { get; set; }
    public double? AspectRatio { get; set; }
    public double FieldOfView { get; set; }
    public double? ViewToWorldScale { get; set; }
    public ProjectionType CameraProjectionType { get; set; }
    /// <summary>
    /// None of these four lists has an initializer, so each is null until it is assigned.
    /// </summary>
    public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }
    public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }
    public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }
    public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }
    public bool ElementsDefaultHidden { get; set; }
    public string ExcessiveBcfComponentsMessage { get; set; }
    public EntityId? BuildingID { get; set; }
    public EntityId? BuildingBaseID { get; set; }
    public string BranchName { get; set; }
    public ViewLocationState LocationState { get; set; }
  }
}
