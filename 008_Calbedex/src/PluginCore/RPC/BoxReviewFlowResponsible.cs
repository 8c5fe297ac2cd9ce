/*
 * Carries one BoxReviewFlowResponsible entry, the item type listed by
 * BoxCommentResponsibleGroup.Responsibles and held by BoxViewComment.SelectedResponsible. Each
 * property only stores and returns its field, with no validation.
 */
namespace PluginCore.RPC
{
    public class BoxReviewFlowResponsible
    {
        private string primaryText;

        private string secondaryText;

        /// <summary>
        /// Nullable, so null is a valid value distinct from 0. GroupID below is a plain int that
        /// cannot be null and reads 0 until set.
        /// </summary>
        private int? siteUserID;

        private int groupID;

        private string company;

        private string email;

        /// <summary>
        /// The two flags are set independently, and nothing here stops both being true or both
        /// false.
        /// </summary>
        private bool isProjectPlanningManager;

        private bool isSpecificPersonInGroup;

        public bool IsSpecificPersonInGroup
        {
			get
			{
				return isSpecificPersonInGroup;
			}
			set
			{
				isSpecificPersonInGroup = value;
			}
        }

        public string PrimaryText
        {
			get
			{
				return primaryText;
			}
			set
			{
				primaryText = value;
			}
        }

        public string SecondaryText
        {
			get
			{
				return secondaryText;
			}
			set
			{
				secondaryText = value;
			}
        }

        public int? SiteUserID
        {
			get
			{
				return siteUserID;
			}
			set
			{
				siteUserID = value;
			}
        }

        public int GroupID
        {
			get
			{
				return groupID;
			}
			set
			{
				groupID = value;
			}
        }

        public string Company
        {
			get
			{
				return company;
			}
			set
			{
				company = value;
			}
        }

        public string Email
        {
			get
			{
				return email;
			}
			set
			{
				email = value;
			}
        }

        public bool IsProjectPlanningManager
        {
			get
			{
				return isProjectPlanningManager;
			}
			set
			{
				isProjectPlanningManager = value;
			}
        }
    }
}
