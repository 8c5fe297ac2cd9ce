/*
 * Describes a level as plain mutable properties: a name, an external ID, an optional elevation, a
 * default drawing given by both name and external ID, and a user type taken from
 * LevelUserTypeEnum.
 */
namespace PluginCore.RPC
{
    public class ViewLevel
    {
        private string name;
        private string externalId;
        /// <summary>
        /// Nullable, so a level with no known elevation holds null rather than 0.
        /// </summary>
        private double? elevation;
        private string defaultDrawingName;
        private string defaultDrawingExternalId;
        /// <summary>
        /// Until it is set, this enum field holds the value whose underlying number is zero.
        /// </summary>
        private LevelUserTypeEnum userType;

        public string Name
        {
            get => this.name;
            set => this.name = value;
        }

        public string ExternalID
        {
            get => this.externalId;
            set => this.externalId = value;
        }

        public double? Elevation
        {
            get => this.elevation;
            set => this.elevation = value;
        }

        public string DefaultDrawingName
        {
            get => this.defaultDrawingName;
            set => this.defaultDrawingName = value;
        }

        public string DefaultDrawingExternalID
        {
            get => this.defaultDrawingExternalId;
            set => this.defaultDrawingExternalId = value;
        }

        public LevelUserTypeEnum UserType
        {
            get => this.userType;
            set => this.userType = value;
        }
    }
}
