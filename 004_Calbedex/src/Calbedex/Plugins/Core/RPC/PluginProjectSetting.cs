using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Project entry with the user's access and settings. Renaming a property changes the field
    /// name the service must send.
    /// </summary>
    public class PluginProjectSetting
    {
        public string ProjectName { get; set; }

        /// <summary>
        /// Null unless set
        /// </summary>
        public ID? ProjectID { get; set; }

        /// <summary>
        /// Null unless set
        /// </summary>
        public int? SiteRightID { get; set; }

        /// <summary>
        /// Null unless set
        /// </summary>
        public int? SiteID { get; set; }

        /// <summary>
        /// Null unless set
        /// </summary>
        public List<CADModulesEnum> CADRights { get; set; }

        /// <summary>
        /// Null unless set
        /// </summary>
        public List<ApplicationTypeEnum> ApplicationType { get; set; }

        /// <summary>
        /// False unless set.
        /// </summary>
        public bool IsFavorited { get; set; }
        /// <summary>
        /// Value-type members below read false or zero when the service leaves them out.
        /// </summary>
        public string PhotoURL { get; set; }

        public bool IsBlocked { get; set; }

        /// <summary>
        /// Marked optional, so a missing value reads as false or the enum's default.
        /// </summary>
        [DataMember(IsRequired = false)] public bool MFARequired { get; set; }
        [DataMember(IsRequired = false)] public FieldLevelEnum FieldLevel { get; set; }
        [DataMember(IsRequired = false)] public BoxLevelEnum BoxLevel { get; set; }
    }

    public class PluginUserData
    {
        /// <summary>
        /// Null unless set
        /// </summary>
        public ID? LatestProjectID { get; set; }

        /// <summary>
        /// Null unless set
        /// </summary>
        public System.DateTime? LastLogProjectOpen { get; set; }
    }

    /// <summary>
    /// Payload for one location image. Data holds the raw file bytes.
    /// </summary>
    public class PostLocationImage
    {
        public List<KeyValueShared> Metadata { get; set; }
        public byte[] Data { get; set; }
        public LocationImageTypeEnum Type { get; set; }
        public string FileName { get; set; }

        /// <summary>
        /// Optional. Null when the service does not send it.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid { get; set; }
    }
}
