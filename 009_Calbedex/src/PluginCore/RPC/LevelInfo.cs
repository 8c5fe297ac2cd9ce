/*
 * Describes one level by external ID, name and elevation, with a flag for whether it has 3D
 * content.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class LevelInfo
    {
        public string ExternalID { get; set; }

        public string Name { get; set; }

        public double Elevation { get; set; }

        public bool Has3D { get; set; }

        /// <summary>
        /// Both members below are flagged not required; an unset UserType holds the enum's zero
        /// value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DefaultDrawingExternalID { get; set; }

        [DataMember(IsRequired = false)]
        public LevelUserTypeEnum UserType { get; set; }
    }
}
