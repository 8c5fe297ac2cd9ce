/*
 * Describes one responsible entry, as used in BoxCommentResponsibleGroup.Responsibles and
 * BoxViewComment.SelectedResponsible: two display texts, an optional site user, a group ID,
 * contact strings and two flags, each stored as given.
 */
using System.Xml.Serialization;

namespace PluginCore.RPC
{
    public class BoxReviewFlowResponsible
    {
        private bool _IsSpecificPersonInGroup;
        public bool IsSpecificPersonInGroup
        {
            get { return _IsSpecificPersonInGroup; }
            set { _IsSpecificPersonInGroup = value; }
        }
        private string _PrimaryText;
        public string PrimaryText
        {
            get { return _PrimaryText; }
            set { _PrimaryText = value; }
        }
        private string _SecondaryText;
        public string SecondaryText
        {
            get { return _SecondaryText; }
            set { _SecondaryText = value; }
        }
        /// <summary>
        /// Nullable so that having no site user stays distinct from the ID 0, while GroupID is a
        /// plain int and reads 0 when never set.
        /// </summary>
        private int? _SiteUserID;
        public int? SiteUserID
        {
            get { return _SiteUserID; }
            set { _SiteUserID = value; }
        }
        private int _GroupID;
        public int GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }
        private string _Company;
        public string Company
        {
            get { return _Company; }
            set { _Company = value; }
        }
        private string _Email;
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// Defaults to false like IsSpecificPersonInGroup, and nothing here ties either flag to the
        /// other fields.
        /// </summary>
        private bool _IsProjectPlanningManager;
        public bool IsProjectPlanningManager
        {
            get { return _IsProjectPlanningManager; }
            set { _IsProjectPlanningManager = value; }
        }

    }
}
