/*
 * Identifies one element by up to three string ids, any of which may be null.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxCommentLocationModelComponent
    {
        public string AuthoringToolId { get; set; }

        public string IfcGuid { get; set; }

        public string UniqueId { get; set; }
    }
}
