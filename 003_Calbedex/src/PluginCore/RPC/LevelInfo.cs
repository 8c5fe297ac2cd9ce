/*
 * Describes one level by external ID, name, elevation and whether it has 3D content.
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
        /// The default drawing ID and the user type are marked IsRequired = false, so serialized
        /// data may omit them.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DefaultDrawingExternalID { get; set; }
        [DataMember(IsRequired = false)]
        public LevelUserTypeEnum UserType { get; set; }
    }
}
