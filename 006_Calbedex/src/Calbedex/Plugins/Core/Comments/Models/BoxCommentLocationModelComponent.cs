/*
 * Identifies one element by three strings: AuthoringToolID, IfcGuid and UniqueID. The location
 * model uses this type for both its selected-element and peeling-element lists.
 */
namespace Calbedex.Plugins.Core.Comments.Models;

public class BoxCommentLocationModelComponent
{
  private string authoringToolID;
  private string ifcGuid;
  private string uniqueID;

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

  public string UniqueID
  {
    get => this.uniqueID;
    set => this.uniqueID = value;
  }
}
