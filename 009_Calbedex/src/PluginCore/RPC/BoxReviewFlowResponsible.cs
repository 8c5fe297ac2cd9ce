/*
 * Describes one responsible person or group entry, with display texts, contact details and role
 * flags, held in private fields behind plain get/set properties.
 */
namespace PluginCore.RPC
{
    public class BoxReviewFlowResponsible
    {
        bool isSpecificPersonInGroup;
        string primaryText;
        string secondaryText;
        int? siteUserID;
        int groupID;
        string company;
        string email;
        bool isProjectPlanningManager;

        public bool IsSpecificPersonInGroup { get => isSpecificPersonInGroup; set => isSpecificPersonInGroup = value; }
        public string PrimaryText { get => primaryText; set => primaryText = value; }
        public string SecondaryText { get => secondaryText; set => secondaryText = value; }
        /// <summary>
        /// Nullable, so an entry can carry a GroupID with no site user; GroupID itself is a plain
        /// int and reads 0 when never set.
        /// </summary>
        public int? SiteUserID { get => siteUserID; set => siteUserID = value; }
        public int GroupID { get => groupID; set => groupID = value; }
        public string Company { get => company; set => company = value; }
        public string Email { get => email; set => email = value; }
        public bool IsProjectPlanningManager { get => isProjectPlanningManager; set => isProjectPlanningManager = value; }
    }
}
