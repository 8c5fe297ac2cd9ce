/*
 * Describes a level by name and external ID, with an optional elevation, a default drawing given
 * by both its name and external ID, and a LevelUserTypeEnum classification.
 */
using System;

namespace PluginCore.RPC
{
    public class ViewLevel
    {
        private string _Name;
        private string _ExternalID;
        /// <summary>
        /// Nullable, so a level with no known elevation holds null instead of 0, which would read
        /// as a real height.
        /// </summary>
        private Nullable<double> _Elevation;
        private string _DefaultDrawingName;
        private string _DefaultDrawingExternalID;
        /// <summary>
        /// Holds the enum's zero value until set.
        /// </summary>
        private LevelUserTypeEnum _UserType;
        public string Name { get { return _Name; } set { _Name = value; } }
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }
        public Nullable<double> Elevation { get { return _Elevation; } set { _Elevation = value; } }
        public string DefaultDrawingName { get { return _DefaultDrawingName; } set { _DefaultDrawingName = value; } }
        public string DefaultDrawingExternalID { get { return _DefaultDrawingExternalID; } set { _DefaultDrawingExternalID = value; } }
        public LevelUserTypeEnum UserType { get { return _UserType; } set { _UserType = value; } }
    }
}
