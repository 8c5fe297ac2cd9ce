/*
 * Pairs a color string with an element identified by two separate string ids.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxCommentLocationModelColoring
    {
        public string AuthoringToolId { get; set; }

        public string IfcGuid { get; set; }

        public string Color { get; set; }
    }
}
