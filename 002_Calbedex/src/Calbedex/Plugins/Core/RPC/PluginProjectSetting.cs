/*
 * Describes one project as offered to a plugin: its name, optional IDs, granted CAD modules,
 * application types, display flags and access settings. The nullable IDs read null when no value
 * was set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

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
        /// These four members are flagged as not required, so a data-contract serializer that
        /// honors the flag accepts input without them and leaves their default values.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool MFARequired { get; set; }

        [DataMember(IsRequired = false)]
        public FieldLevelEnum FieldLevel { get; set; }

        [DataMember(IsRequired = false)]
        public BoxLevelEnum BoxLevel { get; set; }
        [DataMember(IsRequired = false)]
        public bool HasFolderAccess { get; set; }

    }
}
