/*
 * Carries one level's data as settable properties over private fields, with no validation, so any
 * value is stored as given.
 */
namespace PluginCore.RPC
{
    public class ViewLevel
    {
        string _name, _externalID;
        /// <summary>
        /// Nullable, so a level with no known elevation reads null instead of 0.
        /// </summary>
        double? _elev;
        string _defaultDrawingName;
        string _defaultDrawingExternalID;
        /// <summary>
        /// Holds the enum's zero value until UserType is set.
        /// </summary>
        LevelUserTypeEnum _userType;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string ExternalID
        {
            get { return _externalID; }
            set { _externalID = value; }
        }

        public double? Elevation
        {
            get { return _elev; }
            set { _elev = value; }
        }

        /// <summary>
        /// Set independently of DefaultDrawingExternalID; nothing here keeps the two consistent.
        /// </summary>
        public string DefaultDrawingName
        {
            get { return _defaultDrawingName; }
            set { _defaultDrawingName = value; }
        }

        public string DefaultDrawingExternalID
        {
            get { return _defaultDrawingExternalID; }
            set { _defaultDrawingExternalID = value; }
        }

        public LevelUserTypeEnum UserType
        {
            get { return _userType; }
            set { _userType = value; }
        }
    }
}
