/*
 * Identifies an element by up to three string IDs, each null unless assigned.
 */
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Comments.Models
{
  public class BoxCommentLocationModelComponent
  {
    public string AuthoringToolID { get; set; }
    public string IfcGuid { get; set; }
    public string UniqueID { get; set; }
  }
}
