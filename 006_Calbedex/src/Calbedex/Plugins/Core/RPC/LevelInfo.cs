/*
 * Plain data holder for one level: an external ID, name, elevation, a 3D flag and two optional
 * members. Each property reads and writes its own field with no checks, so null strings and any
 * double value pass through unchanged.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class LevelInfo
    {
        string externalID;
        string name;
        double elevation;
        bool has3D;
        string defaultDrawingExternalID;
        LevelUserTypeEnum userType;

        public string ExternalID
        {
            get => externalID;
            set => externalID = value;
        }
        public string Name
        {
            get => name;
            set => name = value;
        }
        public double Elevation
        {
            get => elevation;
            set => elevation = value;
        }
        public bool Has3D
        {
            get => has3D;
            set => has3D = value;
        }

        /// <summary>
        /// Marked optional, so a payload lacking it leaves null here; UserType, also optional, then
        /// keeps its enum's zero value.
        /// </summary>
        [DataMember(IsRequired=false)]
        public string DefaultDrawingExternalID
        {
            get => defaultDrawingExternalID;
            set => defaultDrawingExternalID = value;
        }

        [DataMember(IsRequired=false)]
        public LevelUserTypeEnum UserType
        {
            get => userType;
            set => userType = value;
        }
    }
}
