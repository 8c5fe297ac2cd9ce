using PluginCore.Common;

namespace PluginCore.RPC
{
    /// <summary>
    /// One entry a comment can be assigned to. It is either a whole group or, when
    /// IsSpecificPersonInGroup is true, a single person within GroupID.
    /// </summary>
    public class BoxReviewFlowResponsible
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is specific person in group.
        /// </summary>
        public bool IsSpecificPersonInGroup { get; set; }
        /// <summary>
        /// PrimaryText and SecondaryText are display strings for pickers, not identifiers.
        /// </summary>
        public string PrimaryText { get; set; }
        public string SecondaryText { get; set; }
        /// <summary>
        /// Null means no specific site user. GroupID is a plain int, so it always carries a value,
        /// 0 when unset.
        /// </summary>
        public int? SiteUserID { get; set; }
        public int GroupID { get; set; }
        public string Company { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is projectplanning manager.
        /// </summary>
        public bool IsProjectPlanningManager { get; set; }
    }
}
