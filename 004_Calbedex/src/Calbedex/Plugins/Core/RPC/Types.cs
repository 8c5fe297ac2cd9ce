/*
 * Defines plain data carriers for drawings, vectors, fragment files, export choices and building
 * details. A FragmentInfo can carry a DrawingInfo, and a DrawingInfo places a drawing with an
 * origin and two direction vectors, each a DrawingInfoVec3. DrawingModelData pairs a
 * ViewBuildingModel with a fragment external ID. Every property simply reads or writes its backing
 * field, so no check, copy or conversion happens, and nested objects are shared by reference. Four
 * members carry DataMember with IsRequired = false, so they may be missing in serialized data.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Fields keep the language defaults until set: strings and vectors are null, Mapped is false,
    /// Type holds the enum's zero value, and the two nullable doubles are null.
    /// </summary>
    public class DrawingInfo
    {
        private string m_id;
        private string m_externalLevelID;
        private string m_name;
        private string m_drawingNumber;
        private bool m_mapped;
        /// <summary>
        /// Nullable, so a null value meaning no elevation stays distinct from an elevation of
        /// exactly 0.
        /// </summary>
        private double? m_originalElevation;
        /// <summary>
        /// Origin, UVec and VVec are DrawingInfoVec3 class instances. If one vector object is
        /// assigned to two drawings, they share it, and changing X through one drawing changes it
        /// for the other.
        /// </summary>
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

        /// <summary>
        /// Null means no scale was given, which stays distinct from a scale of 0.
        /// </summary>
        private double? m_scale;

        /// <summary>
        /// Not required, so data without a scale deserializes with Scale left null rather than
        /// failing.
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
    /// Holds three doubles that each default to 0, so a new instance is the zero vector. Because it
    /// is a class rather than a struct, it is stored and passed by reference, and a vector property
    /// can be null.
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

    /// <summary>
    /// Both members are null until set, and neither setter checks the other, so a fragment ID can
    /// be present without a building model and the reverse.
    /// </summary>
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

    /// <summary>
    /// The three IDs are ints that default to 0, so an unset selection reads as ID 0. Names are set
    /// independently of IDs, and nothing keeps SelectedBuildingName matched to SelectedBuildingID
    /// or SelectedModelName matched to SelectedModelID.
    /// </summary>
    public class ExportSettings
    {
        private int selectedSiteID;
        private int selectedBuildingID;
        private string selectedBuildingName;
        private int selectedModelID;
        private string selectedModelName;
        /// <summary>
        /// Stays null unless set; the type only stores this text and does not itself decide when a
        /// conflict exists.
        /// </summary>
        private string modelConflictMessage;

        public int SelectedSiteID
        {
            get
            {
                return selectedSiteID;
            }
            set
            {
                selectedSiteID = value;
            }
        }

        public int SelectedBuildingID
        {
            get
            {
                return selectedBuildingID;
            }
            set
            {
                selectedBuildingID = value;
            }
        }

        public string SelectedBuildingName
        {
            get
            {
                return selectedBuildingName;
            }
            set
            {
                selectedBuildingName = value;
            }
        }

        public int SelectedModelID
        {
            get
            {
                return selectedModelID;
            }
            set
            {
                selectedModelID = value;
            }
        }

        public string SelectedModelName
        {
            get
            {
                return selectedModelName;
            }
            set
            {
                selectedModelName = value;
            }
        }

        public string ModelConflictMessage
        {
            get
            {
                return modelConflictMessage;
            }
            set
            {
                modelConflictMessage = value;
            }
        }
    }

    /// <summary>
    /// All four strings are null until set. MasterId is a plain int defaulting to 0, whereas
    /// BimBuildingBaseId is nullable, so only the latter can record that no value exists.
    /// </summary>
    public class FmBuildingInfo
    {
        private string m_location;
        private string m_estate;
        private string m_name;
        private string m_address;
        private int m_masterId;
        private int? m_bimBuildingBaseId;

        public string Location
        {
            get
            {
                return m_location;
            }
            set
            {
                m_location = value;
            }
        }

        public string Estate
        {
            get
            {
                return m_estate;
            }
            set
            {
                m_estate = value;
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

        public string Address
        {
            get
            {
                return m_address;
            }
            set
            {
                m_address = value;
            }
        }

        public int MasterId
        {
            get
            {
                return m_masterId;
            }
            set
            {
                m_masterId = value;
            }
        }

        public int? BimBuildingBaseId
        {
            get
            {
                return m_bimBuildingBaseId;
            }
            set
            {
                m_bimBuildingBaseId = value;
            }
        }
    }

    /// <summary>
    /// Holds a file ID, the file's raw bytes, two descriptive strings, three counts, a main-file
    /// flag, a payload GUID string and an optional DrawingInfo, all settable independently.
    /// </summary>
    public class FragmentInfo
    {
        private string m_fileID;
        /// <summary>
        /// The array is stored by reference. The getter returns the same array that was set, so
        /// writing into that array after assignment changes what this object holds.
        /// </summary>
        private byte[] m_fileData;
        private string m_geometrySelection;
        private string m_boundingVolume;
        /// <summary>
        /// RoomCount, PolygonCount and GrossPolygonCount default to 0 and accept any int, including
        /// negatives. Nothing here relates GrossPolygonCount to PolygonCount.
        /// </summary>
        private int m_roomCount;
        private int m_polygonCount;
        /// <summary>
        /// Defaults to false, so an object whose flag is never set reads as not being the main
        /// file.
        /// </summary>
        private bool m_isMainFile;
        private int m_grossPolygonCount;
        private string m_payloadGuid;
        private DrawingInfo m_drawing;

        public string FileID
        {
            get
            {
                return m_fileID;
            }
            set
            {
                m_fileID = value;
            }
        }

        public byte[] FileData
        {
            get
            {
                return m_fileData;
            }
            set
            {
                m_fileData = value;
            }
        }

        public string GeometrySelection
        {
            get
            {
                return m_geometrySelection;
            }
            set
            {
                m_geometrySelection = value;
            }
        }

        public string BoundingVolume
        {
            get
            {
                return m_boundingVolume;
            }
            set
            {
                m_boundingVolume = value;
            }
        }

        public int RoomCount
        {
            get
            {
                return m_roomCount;
            }
            set
            {
                m_roomCount = value;
            }
        }

        public int PolygonCount
        {
            get
            {
                return m_polygonCount;
            }
            set
            {
                m_polygonCount = value;
            }
        }

        public bool IsMainFile
        {
            get
            {
                return m_isMainFile;
            }
            set
            {
                m_isMainFile = value;
            }
        }


        /// <summary>
        /// Not required, so when absent from incoming data the count is left at its default of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int GrossPolygonCount
        {
            get
            {
                return m_grossPolygonCount;
            }
            set
            {
                m_grossPolygonCount = value;
            }
        }

        /// <summary>
        /// Kept as a string rather than parsed as a Guid, so any text, including an empty or
        /// malformed one, is stored unchanged. It is also not required and stays null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string PayloadGuid
        {
            get
            {
                return m_payloadGuid;
            }
            set
            {
                m_payloadGuid = value;
            }
        }


        /// <summary>
        /// Not required and null when absent. The DrawingInfo is held by reference, so the same
        /// instance can be attached to several fragments and edits through one show in all.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public DrawingInfo Drawing
        {
            get
            {
                return m_drawing;
            }
            set
            {
                m_drawing = value;
            }
        }
    }
}
