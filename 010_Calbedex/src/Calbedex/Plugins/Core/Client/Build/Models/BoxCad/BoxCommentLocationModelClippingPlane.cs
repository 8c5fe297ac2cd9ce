using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

/// <summary>
///     Represents a <see cref="BoxCommentLocationModel" />'s clipping plane.
/// </summary>
public class BoxCommentLocationModelClippingPlane
{
    /// <summary>
    /// A 3 vector (x, y, z) stating the position of the clipping plane. The unit is the <i>World Unit</i>.
    /// </summary>
    /// <example>
    /// <code>129.709 980.417 100615</code>
    /// </example>
    public Vector3DModel Location { get; set; }

    /// <summary>
    /// A 3 vector (x, y, z) stating the direction of the clipping plane. The desired direction is given as a normalized 3 vector indicating the direction of the normal vector of the clipping plane. A positive direction means that the part of the model that is in the normal direction of the plane is cut away, using the well-known right-hand rule.
    /// <remarks>The vector must have length 1.0 ± margins of error.</remarks>
    /// </summary>
    /// <example>
    /// <code>-1 0 0</code>
    /// </example>
    public Vector3DModel Direction { get; set; }
}
