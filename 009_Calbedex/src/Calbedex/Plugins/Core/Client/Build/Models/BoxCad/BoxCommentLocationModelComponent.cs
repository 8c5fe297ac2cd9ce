/*
 * Identifies one model element by three ids: authoring-tool id, IFC GUID and unique id.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad {
    public class BoxCommentLocationModelComponent {
        public string AuthoringToolId { get; set; }
        public string IfcGuid { get; set; }
        public string UniqueId { get; set; }
    }
}
