/*
 * Describes one clipping plane by a location point and a direction vector.
 */
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Comments.Models
{
  public class BoxCommentLocationModelClippingPlane
  {
    public DoubleVector3 Location { get; set; }
    public DoubleVector3 Direction { get; set; }
  }
}
