/*
 * Carries one project's settings as plain properties: a name, nullable project, site right and
 * site IDs, two flags and a photo URL string. Values are stored as given, with no checks between
 * them.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace PluginCore.RPC
{
    public class BoxCommentProjectSetting
    {
        private string _ProjectName;
        /// <summary>
        /// The three ID fields are nullable, so null means the ID is absent rather than 0.
        /// </summary>
        private int? _ProjectID;
        private int? _SiteRightID;
        private int? _SiteID;
        private bool _HasFreeBIM;
        private bool _IsFavorited;
        private string _PhotoURL;

        public string ProjectName
        {
            get { return _ProjectName; }
            set { _ProjectName = value; }
        }

        public int? ProjectID
        {
            get { return _ProjectID; }
            set { _ProjectID = value; }
        }
     
        public int? SiteRightID
        {
            get { return _SiteRightID; }
            set { _SiteRightID = value; }
        }
        
        public int? SiteID
        {
            get { return _SiteID; }
            set { _SiteID = value; }
        }

        /// <summary>
        /// HasFreeBIM, IsFavorited and PhotoURL are marked optional with IsRequired = false. The
        /// two flags read false when absent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool HasFreeBIM
        {
            get { return _HasFreeBIM; }
            set { _HasFreeBIM = value; }
        }

        [DataMember(IsRequired = false)]
        public bool IsFavorited
        {
            get { return _IsFavorited; }
            set { _IsFavorited = value; }
        }

        
        [DataMember(IsRequired = false)]
        public string PhotoURL
        {
            get { return _PhotoURL; }
            set { _PhotoURL = value; }
        }

    }
}
