/*
 * Holds one group a comment can be assigned to: its type, ID, name, category, responsible members
 * and a warning flag.
 */
namespace PluginCore.RPC
{
    public class BoxCommentResponsibleGroup
    {
        public BoxCommentResponsibleEnum Type { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public System.Collections.Generic.List<BoxReviewFlowResponsible> Responsibles { get; set; }
        public bool ShowWarning { get; set; }
    }
}
