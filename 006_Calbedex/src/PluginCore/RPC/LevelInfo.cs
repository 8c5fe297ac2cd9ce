/*
 * Describes one building level: an external identifier, a name, an elevation and a flag for 3D
 * content, plus an optional external identifier for a default drawing and a user type.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class LevelInfo
    {
        private string externalID;

        private string name;

        private double elevation;

        private bool has3D;

        private string defaultDrawingExternalID;

        /// <summary>
        /// When it is never set, this holds the value 0 of LevelUserTypeEnum, as every enum field
        /// does by default.
        /// </summary>
        private LevelUserTypeEnum userType;

        public string ExternalID
        {
            get
            {
                return externalID;
            }
            set
            {
                externalID = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public double Elevation
        {
            get
            {
                return elevation;
            }
            set
            {
                elevation = value;
            }
        }

        public bool Has3D
        {
            get
            {
                return has3D;
            }
            set
            {
                has3D = value;
            }
        }

        /// <summary>
        /// Marked optional for serialization, so a payload without it leaves this null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DefaultDrawingExternalID
        {
            get
            {
                return defaultDrawingExternalID;
            }
            set
            {
                defaultDrawingExternalID = value;
            }
        }

        /// <summary>
        /// Also optional; when it is missing, UserType keeps the enum's zero value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public LevelUserTypeEnum UserType
        {
            get
            {
                return userType;
            }
            set
            {
                userType = value;
            }
        }
    }

}
