/*
 * Describes a level by name, external ID, an optional elevation, a default drawing name and
 * external ID, and a LevelUserTypeEnum value. Each property is a plain accessor over its field,
 * with no checks.
 */
using System;


namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLevel
    {
        private string __Name;
        private string __ExternalID;
        /// <summary>
        /// Nullable so a level without a known elevation is null instead of 0.0, which would be a
        /// real elevation; callers should test HasValue before using it.
        /// </summary>
        private global::System.Nullable<double> __Elevation;
        private string __DefaultDrawingName;
        private string __DefaultDrawingExternalID;
        /// <summary>
        /// If never assigned, this holds the enum's zero value, whether or not a named member has
        /// that value.
        /// </summary>
        private LevelUserTypeEnum __UserType;

        public string Name
        {
            get
            {
                return this.__Name;
            }
            set
            {
                this.__Name = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return this.__ExternalID;
            }
            set
            {
                this.__ExternalID = value;
            }
        }

        public global::System.Nullable<double> Elevation
        {
            get
            {
                return this.__Elevation;
            }
            set
            {
                this.__Elevation = value;
            }
        }

        public string DefaultDrawingName
        {
            get
            {
                return this.__DefaultDrawingName;
            }
            set
            {
                this.__DefaultDrawingName = value;
            }
        }

        public string DefaultDrawingExternalID
        {
            get
            {
                return this.__DefaultDrawingExternalID;
            }
            set
            {
                this.__DefaultDrawingExternalID = value;
            }
        }

        public LevelUserTypeEnum UserType
        {
            get
            {
                return this.__UserType;
            }
            set
            {
                this.__UserType = value;
            }
        }
    }
}
