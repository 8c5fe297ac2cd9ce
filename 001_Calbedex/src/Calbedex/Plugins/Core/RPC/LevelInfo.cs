/*
 * Describes one level: its external ID, name, elevation, whether it has 3D, the external ID of a
 * default drawing and a user type. Each property only reads or writes its private field, so no
 * range or null checks apply.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class LevelInfo
    {
        private string _externalID;
        private string _name;
        private double _elevation;
        private bool _has3D;
        private string _defaultDrawingExternalID;
        private LevelUserTypeEnum _userType;
        public string ExternalID { get { return _externalID; } set { _externalID = value; } }
        public string Name { get { return _name; } set { _name = value; } }
        public double Elevation { get { return _elevation; } set { _elevation = value; } }
        public bool Has3D { get { return _has3D; } set { _has3D = value; } }
        /// <summary>
        /// Marked IsRequired = false, so a serialized payload may leave this out; the field then
        /// stays null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string DefaultDrawingExternalID { get { return _defaultDrawingExternalID; } set { _defaultDrawingExternalID = value; } }
        /// <summary>
        /// Also optional; when absent it keeps the enum's default, the member with numeric value
        /// zero.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public LevelUserTypeEnum UserType { get { return _userType; } set { _userType = value; } }
    }
}
