/*
 * Pairs an element reference, given as an AuthoringToolID and an IfcGuid, with a Color string. The
 * properties store each value as assigned, with no format check.
 */
namespace Calbedex.Plugins.Core.Comments.Models;

public class BoxCommentLocationModelColoring
{
  private string authoringToolID;
  private string ifcGuid;
  private string color;

  public string AuthoringToolID
  {
    get => this.authoringToolID;
    set => this.authoringToolID = value;
  }

  public string IfcGuid
  {
    get => this.ifcGuid;
    set => this.ifcGuid = value;
  }

  public string Color
  {
    get => this.color;
    set => this.color = value;
  }
}
