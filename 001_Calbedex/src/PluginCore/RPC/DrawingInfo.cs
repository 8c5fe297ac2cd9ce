/*
 * Describes one drawing: its identifiers, owning level, name and number, discipline labels, type,
 * an optional scale and elevation, and a placement made of an origin point and two direction
 * vectors. Every property only stores and returns its field, so nothing is checked, normalized or
 * derived here. Nullable doubles let elevation and scale be unset as null rather than zero. The
 * three vectors stay null until a caller assigns them.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using DrawingTypeEnum = Calbedex.Plugins.Core.RPC.DrawingTypeEnum;

namespace PluginCore.RPC
{
    public class DrawingInfo
    {
        private string externalID;

        private string levelExternalID;

        private string name;

        private string drawingNumber;

        /// <summary>
        /// Defaults to false on a new instance, and it changes only when a caller assigns Mapped.
        /// </summary>
        private bool mapped;

        /// <summary>
        /// Nullable so that a missing elevation reads as null and is not confused with a real
        /// elevation of 0.
        /// </summary>
        private double? originalElevation;

        /// <summary>
        /// Origin, UVec and VVec are separate references. If the same DrawingInfoVec3 is assigned
        /// to two of them, later edits through one also show in the other.
        /// </summary>
        private DrawingInfoVec3 origin;

        private DrawingInfoVec3 uVec;

        private DrawingInfoVec3 vVec;

        private string discipline;

        private string subDiscipline;

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until Type is set.
        /// </summary>
        private DrawingTypeEnum type;

        /// <summary>
        /// As with OriginalElevation, null means no scale was given, while a value of 0 is stored
        /// and returned as is.
        /// </summary>
        private double? scale;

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
        public string LevelExternalID
        {
            get
            {
                return levelExternalID;
            }
            set
            {
                levelExternalID = value;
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
        public string DrawingNumber
        {
            get
            {
                return drawingNumber;
            }
            set
            {
                drawingNumber = value;
            }
        }
        public bool Mapped
        {
            get
            {
                return mapped;
            }
            set
            {
                mapped = value;
            }
        }
        public double? OriginalElevation
        {
            get
            {
                return originalElevation;
            }
            set
            {
                originalElevation = value;
            }
        }
        public DrawingInfoVec3 Origin
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
            }
        }
        public DrawingInfoVec3 UVec
        {
            get
            {
                return uVec;
            }
            set
            {
                uVec = value;
            }
        }
        public DrawingInfoVec3 VVec
        {
            get
            {
                return vVec;
            }
            set
            {
                vVec = value;
            }
        }
        public string Discipline
        {
            get
            {
                return discipline;
            }
            set
            {
                discipline = value;
            }
        }
        public string SubDiscipline
        {
            get
            {
                return subDiscipline;
            }
            set
            {
                subDiscipline = value;
            }
        }
        public DrawingTypeEnum Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        [DataMember(IsRequired = false)]
        public double? Scale
        {
            get
            {
                return scale;
            }
            set
            {
                scale = value;
            }
        }
    }
}
