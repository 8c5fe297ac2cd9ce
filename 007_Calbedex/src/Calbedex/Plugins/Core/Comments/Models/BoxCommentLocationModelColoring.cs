/*
 * Maps an element, found by AuthoringToolID and IfcGuid, to a color stored as a string.
 */
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.Comments.Models
{
  public class BoxCommentLocationModelColoring
  {
    public string AuthoringToolID { get; set; }
    public string IfcGuid { get; set; }
    public string Color { get; set; }
  }
}
