/*
 * Assigns a colour string to one element, identified by its authoring-tool id and IFC GUID.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad {
    public class BoxCommentLocationModelColoring {
        public string AuthoringToolId { get; set; }
        public string IfcGuid { get; set; }
        public string Color { get; set; }
    }
}
