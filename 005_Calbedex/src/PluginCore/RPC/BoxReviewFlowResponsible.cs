/*
 * Describes one selectable responsible in a review flow, with display texts, company, email,
 * group, and flags for a specific person in a group.
 */
namespace PluginCore.RPC
{
    public class BoxReviewFlowResponsible
    {
        public bool IsSpecificPersonInGroup { get; set; }
        public string PrimaryText { get; set; }
        public string SecondaryText { get; set; }
        /// <summary>
        /// Nullable, so an entry can carry no site user, while GroupID is a plain int.
        /// </summary>
        public System.Nullable<int> SiteUserID { get; set; }
        public int GroupID { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public bool IsProjectPlanningManager { get; set; }
    }
}
