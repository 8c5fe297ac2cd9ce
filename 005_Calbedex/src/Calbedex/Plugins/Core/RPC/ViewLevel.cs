/*
 * Describes one building level: its name and external ID, an optional elevation, the name and
 * external ID of its default drawing, and a user type from LevelUserTypeEnum. Properties only
 * store values.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLevel
    {
        private string _name;
        public string Name { get => _name; set => _name = value; }

        private string _externalID;
        public string ExternalID { get => _externalID; set => _externalID = value; }

        /// <summary>
        /// Nullable, so "no elevation given" (null) is kept apart from an elevation of 0.
        /// </summary>
        private double? _elevation;
        public double? Elevation { get => _elevation; set => _elevation = value; }

        private string _defaultDrawingName;
        public string DefaultDrawingName { get => _defaultDrawingName; set => _defaultDrawingName = value; }

        private string _defaultDrawingExternalID;
        public string DefaultDrawingExternalID { get => _defaultDrawingExternalID; set => _defaultDrawingExternalID = value; }

        private LevelUserTypeEnum _userType;
        public LevelUserTypeEnum UserType { get => _userType; set => _userType = value; }
    }
}
