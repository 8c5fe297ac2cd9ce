using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class LevelInfo
    {
        private string _ExternalID;
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }

        private string _Name;
        public string Name { get { return _Name; } set { _Name = value; } }

        private double _Elevation;
        public double Elevation { get { return _Elevation; } set { _Elevation = value; } }

        private bool _Has3D;
        public bool Has3D { get { return _Has3D; } set { _Has3D = value; } }

        #region Optional properties (fallback handling needed)
        private string _DefaultDrawingExternalID;
        /// <summary>
        /// IsRequired = false lets a response without this member still deserialize; the property
        /// then stays null and callers must handle a level with no default drawing.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string DefaultDrawingExternalID { get { return _DefaultDrawingExternalID; } set { _DefaultDrawingExternalID = value; } }

        private LevelUserTypeEnum _UserType;
        /// <summary>
        /// When the member is absent, UserType keeps the enum's default (zero) value, so that value
        /// must be safe to treat as a fallback.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public LevelUserTypeEnum UserType { get { return _UserType; } set { _UserType = value; } }
        #endregion
    }
}
