/*
 * Describes one user to notify: a numeric SiteUserID plus name, company and email strings, held as
 * plain pass-through properties with no validation.
 */
namespace PluginCore.RPC {
    /// <summary>
    /// BoxCommentNotifiedUser
    /// </summary>
    public class BoxCommentNotifiedUser {
        /// <summary>
        /// SiteUserID is a non-nullable int, so an unset value reads as 0.
        /// </summary>
        private int _SiteUserID;
        private string _Name;
        private string _Company;
        private string _Email;

        public int SiteUserID {
            get { return _SiteUserID; }
            set { _SiteUserID = value; }
        }

        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Company {
            get { return _Company; }
            set { _Company = value; }
        }

        public string Email {
            get { return _Email; }
            set { _Email = value; }
        }
    }
}
