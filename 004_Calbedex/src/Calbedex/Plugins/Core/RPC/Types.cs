using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class DrawingInfo
    {
        private string m_id;
        private string m_externalLevelID;
        private string m_name;
        private string m_drawingNumber;
        private bool m_mapped;
        private double? m_originalElevation;
        private DrawingInfoVec3 m_origin;
        private DrawingInfoVec3 m_uVec;
        private DrawingInfoVec3 m_vVec;
        private string m_discipline;
        private string m_subDiscipline;
        private DrawingTypeEnum m_type;

        public string ExternalID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        public string LevelExternalID
        {
            get
            {
                return m_externalLevelID;
            }
            set
            {
                m_externalLevelID = value;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }

        public string DrawingNumber
        {
            get
            {
                return m_drawingNumber;
            }
            set
            {
                m_drawingNumber = value;
            }
        }

        public bool Mapped
        {
            get
            {
                return m_mapped;
            }
            set
            {
                m_mapped = value;
            }
        }

        /// <summary>
        /// Null means the elevation is not known. Because 0 is a real elevation, do not write 0
        /// when no value exists.
        /// </summary>
        public double? OriginalElevation
        {
            get
            {
                return m_originalElevation;
            }
            set
            {
                m_originalElevation = value;
            }
        }

        /// <summary>
        /// Origin, UVec and VVec hold references to mutable DrawingInfoVec3 objects. If one
        /// instance is assigned to two of them, the two change together. All three are null until
        /// set.
        /// </summary>
        public DrawingInfoVec3 Origin
        {
            get
            {
                return m_origin;
            }
            set
            {
                m_origin = value;
            }
        }

        public DrawingInfoVec3 UVec
        {
            get
            {
                return m_uVec;
            }
            set
            {
                m_uVec = value;
            }
        }

        public DrawingInfoVec3 VVec
        {
            get
            {
                return m_vVec;
            }
            set
            {
                m_vVec = value;
            }
        }

        public string Discipline
        {
            get
            {
                return m_discipline;
            }
            set
            {
                m_discipline = value;
            }
        }

        public string SubDiscipline
        {
            get
            {
                return m_subDiscipline;
            }
            set
            {
                m_subDiscipline = value;
            }
        }

        public DrawingTypeEnum Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }

        private double? m_scale;

        /// <summary>
        /// Marked not required, so a payload without Scale still deserializes and leaves it null.
        /// Null means no scale was given, which differs from a scale of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public double? Scale
        {
            get
            {
                return m_scale;
            }
            set
            {
                m_scale = value;
            }
        }
    }

    /// <summary>
    /// This is a mutable class, not a struct, so every holder of an instance sees changes made
    /// through any other holder. A new instance starts at (0, 0, 0).
    /// </summary>
    public class DrawingInfoVec3
    {
        private double m_x;
        private double m_y;
        private double m_z;

        public double X
        {
            get
            {
                return m_x;
            }
            set
            {
                m_x = value;
            }
        }

        public double Y
        {
            get
            {
                return m_y;
            }
            set
            {
                m_y = value;
            }
        }

        public double Z
        {
            get
            {
                return m_z;
            }
            set
            {
                m_z = value;
            }
        }
    }

    public class DrawingModelData
    {
        private ViewBuildingModel m_viewBuildingModel;
        private string m_FragmentExternalID;

        public ViewBuildingModel BuildingModel
        {
            get
            {
                return m_viewBuildingModel;
            }
            set
            {
                m_viewBuildingModel = value;
            }
        }

        public string FragmentExternalID
        {
            get
            {
                return m_FragmentExternalID;
            }
            set
            {
                m_FragmentExternalID = value;
            }
        }
    }



}
