/*
 * Holds one responsible group that can be chosen for a comment: its kind, ID, name, category, the
 * responsibles inside it and a warning flag.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCommentResponsibleGroup
    {
        public BoxCommentResponsibleEnum Type { get; set; }
        public int ID { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public List<BoxReviewFlowResponsible> Responsibles { get; set; }
        public bool ShowWarning { get; set; }
    }
}
