/*
 * Describes one level by external ID, name, elevation and Has3D flag, with a default drawing ID
 * and a user type.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class LevelInfo
    {
        public string ExternalID { get; set; }

        public string Name { get; set; }

        public double Elevation { get; set; }

        public bool Has3D { get; set; }

        /// <summary>
        /// These two members are marked not required for serialization.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string DefaultDrawingExternalID { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public LevelUserTypeEnum UserType { get; set; }
    }
}
