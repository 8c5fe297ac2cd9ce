/*
 * Describes one clipping plane as a location and a direction vector, both stored unchanged through
 * plain get/set properties.
 */
namespace Calbedex.Plugins.Core.Comments.Models;

public class BoxCommentLocationModelClippingPlane
{
  private DoubleVector3 location;
  private DoubleVector3 direction;

  public DoubleVector3 Location
  {
    get => this.location;
    set => this.location = value;
  }

  public DoubleVector3 Direction
  {
    get => this.direction;
    set => this.direction = value;
  }
}
