/*
 * Describes one responsible entry in a review flow, with primary and secondary display texts,
 * group and user IDs, company, email and a planning-manager flag.
 */
namespace PluginCore.RPC
{
    public class BoxReviewFlowResponsible
    {
        public bool IsSpecificPersonInGroup { get; set; }
        public string PrimaryText { get; set; }
        public string SecondaryText { get; set; }
        /// <summary>
        /// Nullable, so an entry may have no site user, unlike GroupID, which is a plain int and
        /// always holds a value (0 by default).
        /// </summary>
        public int? SiteUserID { get; set; }
        public int GroupID { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        public bool IsProjectPlanningManager { get; set; }
    }
}
