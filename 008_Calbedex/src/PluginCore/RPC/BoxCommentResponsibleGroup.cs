/*
 * Groups a type, a numeric ID, a name, a category, a list of BoxReviewFlowResponsible entries and
 * a warning flag in one object. Each property only stores and returns its backing field, with no
 * checks, so callers may set them in any order.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCommentResponsibleGroup
    {
        private BoxCommentResponsibleEnum type;

        private int id;

        private string name;

        private string category;

        /// <summary>
        /// Stays null until assigned. The getter hands out the same list instance, so adding to it
        /// changes this group.
        /// </summary>
        private List<BoxReviewFlowResponsible> responsibles;

        private bool showWarning;

        public BoxCommentResponsibleEnum Type
        {
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
        }

        public int ID
        {
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
        }

        public string Name
        {
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

        public string Category
        {
			get
			{
				return category;
			}
			set
			{
				category = value;
			}
        }

        public List<BoxReviewFlowResponsible> Responsibles
        {
			get
			{
				return responsibles;
			}
			set
			{
				responsibles = value;
			}
		}

        public bool ShowWarning
        {
			get
			{
				return showWarning;
			}
			set
			{
				showWarning = value;
			}
        }
    }
}
