/*
 * Holds a project's name, IDs and display flags for RPC exchange; the three IDs are nullable, so
 * an unknown ID stays null instead of zero.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCommentProjectSetting
    {
        public string ProjectName { get; set; }

        public int? ProjectID { get; set; }

        public int? SiteRightID { get; set; }

        public int? SiteID { get; set; }

        [DataMember(IsRequired = false)]
        public bool HasFreeBIM { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsFavorited { get; set; }

        [DataMember(IsRequired = false)]
        public string PhotoURL { get; set; }
    }
}
