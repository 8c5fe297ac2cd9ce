/*
 * Data carrier for one project's settings: its name, nullable project and site ids, lists of CAD
 * module rights and application types, favourite and blocked flags, a photo URL, and three members
 * marked optional for serialization.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class PluginProjectSetting
    {
        public string ProjectName { get; set; }

        public EntityId? ProjectID { get; set; }

        public int? SiteRightID { get; set; }

        public int? SiteID { get; set; }

        public List<CADModulesEnum> CADRights { get; set; }

        public List<ApplicationTypeEnum> ApplicationType { get; set; }

        public bool IsFavorited { get; set; }

        public string PhotoURL { get; set; }

        public bool IsBlocked { get; set; }

        /// <summary>
        /// Marked not required, so a serializer honouring this attribute accepts input without it
        /// and leaves false.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool MFARequired { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public FieldLevelEnum FieldLevel { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public BoxLevelEnum BoxLevel { get; set; }
    }
}
