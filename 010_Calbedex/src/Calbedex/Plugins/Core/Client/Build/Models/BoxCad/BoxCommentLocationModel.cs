using System.Collections.Generic;

using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

/// <summary>
///     Represents information about a comment regarding to a BoxCad model.
/// </summary>
public class BoxCommentLocationModel
{
    /// <summary>
    /// Guid to the Comment
    /// </summary>
    /// <example>ef103d84-5f20-454d-87fe-ad2b544d08ed.bcf</example>
    public string Guid { get; set; }

    /// <summary>
    /// A screenshot as a <see cref="PostLocationImage"/>.
    /// </summary>
    public PostLocationImage Snapshot { get; set; }

    /// <summary>
    /// Local file path for the snapshot image, kept apart from Snapshot so the image can be reused
    /// without holding its bytes in the model.
    /// </summary>
    public string SnapshotCachePath { get; set; }

    /// <summary>
    /// Index of the order of the comments. This is e.g. used when sorting the comments on a summary overview.
    /// </summary>
    /// <example>6</example>
    public int? Index { get; set; }

    /// <summary>
    /// Viewpoint (x,y,z) vector from the camera viewpoint.
    /// </summary>
    public Vector3DModel ViewPoint { get; set; }

    /// <summary>
    /// Unit vector (x,y,z) for the viewing direction of the camera.
    /// <remarks>The unit vector must have length 1.0 ± margins of error.</remarks>
    /// </summary>
    public Vector3DModel Direction { get; set; }

    /// <summary>
    /// Unit vector (x,y,z) specifying the upwards direction of the image with length 1.0 ± margins of error.
    /// </summary>
    public Vector3DModel UpVector { get; set; }

    /// <summary>
    /// The aspect ratio of the viewport. E.g. width / height. This is only supported by Navisworks and Bimcollab Zoom.
    /// </summary>
    /// <example>2.35294</example>
    public double? AspectRatio { get; set; }

    /// <summary>
    /// Field of view. The value shall be in degrees, and must be greater than zero and smaller than 180. Leave empty if the viewer uses camera dimensions. Not supported in Tekla or Navisworks.
    /// </summary>
    /// <example>45.8378</example>
    public double FieldOfView { get; set; }

    /// <summary>
    /// The viewToWorldScale attribute encodes the scale from the view coordinates (often pixels) to the world coordinates (often meters). For example, if the viewpoint is orthogonal, and the camera width is exactly 10.0 meters and the viewport exactly spans 1000 pixels, then the viewToWorldScale is 1/100 = 0.01. Needed in orthogonal views only. Zero or empty value means that the attribute is not used. This must be used in Tekla and supported in bimsight.
    /// </summary>
    /// <example>0.01</example>
    public double? ViewToWorldScale { get; set; }

    /// <summary>
    /// Decides which camera type to use when applying the viewpoint.
    /// </summary>
    public CameraProjectionType CameraProjectionType { get; set; }

    /// <summary>
    /// Clipping Planes that have been applied.
    /// </summary>
    public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }

    /// <summary>
    /// Selected elements. One or several elements can be stated as selected. Not supported by Bimsight.
    /// </summary>
    public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }

    /// <summary>
    /// Colored elements. This is supported in Navisworks, Bimsight and Tekla.
    /// </summary>
    public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

    /// <summary>
    /// All elements that are visible or selected. If left empty, all elements are considered visible.
    /// </summary>
    public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

    /// <summary>
    /// Use Element-based visibility. For example, a comment containing only a few visible component elements. This is used by Tekla and Bimsight.
    /// </summary>
    public bool ElementsDefaultHidden { get; set; }

    /// <summary>
    /// Message text kept with the location when the number of components goes past what the comment
    /// can carry. Null or empty means no such message applies.
    /// </summary>
    public string ExcessiveBcfComponentsMessage { get; set; }

    /// <summary>
    /// Nullable, so a location can exist without being tied to a building. Null means the value was
    /// not set, which is not the same as an id of zero.
    /// </summary>
    public int? BuildingId { get; set; }

    /// <summary>
    /// Nullable like BuildingId. It is set independently, so either one can be null while the other
    /// has a value.
    /// </summary>
    public int? BuildingBaseId { get; set; }

    /// <summary>
    /// Name of the branch the location belongs to. Null means no branch was given.
    /// </summary>
    public string BranchName { get; set; }

    /// <summary>
    /// State of the saved view. Being a non-nullable type, it holds the type's default until it is
    /// set.
    /// </summary>
    public ViewLocationState LocationState { get; set; }
}
