/*
 * Groups a set of responsibles under one typed, named entry with an ID and category, as a plain
 * mutable holder whose properties read and write private fields directly.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCommentResponsibleGroup
    {
        BoxCommentResponsibleEnum type;
        int id;
        string name;
        string category;
        List<BoxReviewFlowResponsible> responsibles;
        bool showWarning;

        public BoxCommentResponsibleEnum Type { get => type; set => type = value; }
        public int ID { get => id; set => id = value; }
        public string Name { get => name; set => name = value; }
        public string Category { get => category; set => category = value; }
        /// <summary>
        /// The list is stored by reference, not copied, and stays null until a value is assigned.
        /// </summary>
        public List<BoxReviewFlowResponsible> Responsibles { get => responsibles; set => responsibles = value; }
        public bool ShowWarning { get => showWarning; set => showWarning = value; }
    }
}
