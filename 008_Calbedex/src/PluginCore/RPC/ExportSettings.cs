/*
 * Holds plain data carriers for the plugin's RPC layer: the site, building and model chosen for an
 * export plus a conflict message, building records, geometry fragments with their bytes and
 * counts, int- and string-keyed pairs, levels, level-to-view mappings and 2D markup points. No
 * type here has logic, and every property only reads or writes its own private field with no
 * checks, so values come out exactly as they went in. Unset members keep C# defaults: 0, false, or
 * null for strings, arrays, lists and nullable ints, and callers must allow for that before using
 * them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Records the user's export choices; IDs and names are set independently, so nothing keeps a
    /// name matched to its ID.
    /// </summary>
    public class ExportSettings
    {
        private int _selectedSiteID;
        private int _selectedBuildingID;
        private string _selectedBuildingName;
        private int _selectedModelID;
        private string _selectedModelName;
        /// <summary>
        /// Null until assigned; nothing in this class fills it in.
        /// </summary>
        private string _modelConflictMessage;

        public int SelectedSiteID
        {
            get => _selectedSiteID;
            set => _selectedSiteID = value;
        }

        public int SelectedBuildingID
        {
            get => _selectedBuildingID;
            set => _selectedBuildingID = value;
        }

        public string SelectedBuildingName
        {
            get => _selectedBuildingName;
            set => _selectedBuildingName = value;
        }

        public int SelectedModelID
        {
            get => _selectedModelID;
            set => _selectedModelID = value;
        }

        public string SelectedModelName
        {
            get => _selectedModelName;
            set => _selectedModelName = value;
        }

        public string ModelConflictMessage
        {
            get { return _modelConflictMessage; }
            set { _modelConflictMessage = value; }
        }
    }

    /// <summary>
    /// Describes one building record; location, estate, name and address are free text with no
    /// format enforced.
    /// </summary>
    public class FmBuildingInfo
    {
        private string _Location;
        private string _Estate;
        private string _Name;
        private string _Address;
        /// <summary>
        /// Non-nullable, so an unset MasterId reads as 0 rather than as missing.
        /// </summary>
        private int _MasterID;
        /// <summary>
        /// Nullable so that a building with no base ID can be told apart from one whose ID is 0;
        /// check HasValue before reading Value.
        /// </summary>
        private int? _BimBuildingBaseId;

        public string Location
        {
            get { return this._Location; }
            set { this._Location = value; }
        }

        public string Estate
        {
            get { return this._Estate; }
            set { this._Estate = value; }
        }

        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }

        public string Address
        {
            get { return this._Address; }
            set { this._Address = value; }
        }

        public int MasterId
        {
            get { return this._MasterID; }
            set { this._MasterID = value; }
        }

        public int? BimBuildingBaseId
        {
            get { return this._BimBuildingBaseId; }
            set { this._BimBuildingBaseId = value; }
        }
    }

    /// <summary>
    /// Carries one fragment file and its stats; the three members marked DataMember(IsRequired =
    /// false) are the ones a serializer honoring that attribute accepts as absent, in which case
    /// they keep their defaults.
    /// </summary>
    public class FragmentInfo
    {
        public string FileID
        {
            get
            {
                return this._FileID;
            }
            set
            {
                this._FileID = value;
            }
        }

        /// <summary>
        /// Returns and stores the caller's array itself, not a copy, so changing its bytes after
        /// assignment changes what this object holds.
        /// </summary>
        public byte[] FileData
        {
            get
            {
                return this._FileData;
            }
            set
            {
                this._FileData = value;
            }
        }

        public string GeometrySelection
        {
            get
            {
                return this._GeometrySelection;
            }
            set
            {
                this._GeometrySelection = value;
            }
        }

        public string BoundingVolume
        {
            get
            {
                return this._BoundingVolume;
            }
            set
            {
                this._BoundingVolume = value;
            }
        }

        /// <summary>
        /// Counts are plain ints with no lower bound enforced, so a negative value is stored as
        /// given.
        /// </summary>
        public int RoomCount
        {
            get
            {
                return this._RoomCount;
            }
            set
            {
                this._RoomCount = value;
            }
        }

        public int PolygonCount
        {
            get
            {
                return this._PolygonCount;
            }
            set
            {
                this._PolygonCount = value;
            }
        }

        public bool IsMainFile
        {
            get
            {
                return this._IsMainFile;
            }
            set
            {
                this._IsMainFile = value;
            }
        }

        /// <summary>
        /// Marked not required, so input that omits this member is accepted and the value stays 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int GrossPolygonCount
        {
            get
            {
                return this._GrossPolygonCount;
            }
            set
            {
                this._GrossPolygonCount = value;
            }
        }

        /// <summary>
        /// Also not required; when absent the value stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string PayloadGuid
        {
            get
            {
                return this._PayloadGuid;
            }
            set { this._PayloadGuid = value; }
        }

        /// <summary>
        /// A null Drawing means none was supplied.
        /// </summary>
        [DataMember(IsRequired = false)]
        public DrawingInfo Drawing
        {
            get { return this._Drawing; }
            set { this._Drawing = value; }
        }

        private string _FileID;
        private byte[] _FileData;
        private string _GeometrySelection;
        private string _BoundingVolume;
        private int _RoomCount;
        private int _PolygonCount;
        private bool _IsMainFile;
        private int _GrossPolygonCount;
        private string _PayloadGuid;
        private DrawingInfo _Drawing;
    }

    /// <summary>
    /// Pairs an int key with a string value; nothing enforces unique keys, so a list of these may
    /// repeat them.
    /// </summary>
    public class KeyValueIntString
    {
        public int Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
            }
        }

        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }

        private int _Key;
        private string _Value;
    }

    /// <summary>
    /// Same shape as KeyValueIntString but with a string key; either part may be null.
    /// </summary>
    public class KeyValueStringString
    {
        public string Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
            }
        }

        public string Value
        {
            get
            {
                return this._Value;
            }
            set
            {
                this._Value = value;
            }
        }

        private string _Key;
        private string _Value;
    }

    /// <summary>
    /// Describes one level; Elevation is a double with no unit stated here, and the last two
    /// members are marked not required.
    /// </summary>
    public class LevelInfo
    {
        private string _ExternalID;
        private string _Name;
        private double _Elevation;
        private bool _Has3D;
        private string _DefaultDrawingExternalID;
        /// <summary>
        /// An unset UserType holds the enum's zero value, whatever member that is.
        /// </summary>
        private LevelUserTypeEnum _UserType;

        public string ExternalID
        {
            get
            {
                return this._ExternalID;
            }
            set
            {
                this._ExternalID = value;
            }
        }

        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        public double Elevation
        {
            get
            {
                return this._Elevation;
            }
            set
            {
                this._Elevation = value;
            }
        }

        public bool Has3D
        {
            get
            {
                return this._Has3D;
            }
            set
            {
                this._Has3D = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string DefaultDrawingExternalID
        {
            get
            {
                return this._DefaultDrawingExternalID;
            }
            set
            {
                this._DefaultDrawingExternalID = value;
            }
        }

        [DataMember(IsRequired = false)]
        public LevelUserTypeEnum UserType
        {
            get
            {
                return this._UserType;
            }
            set
            {
                this._UserType = value;
            }
        }
    }

    /// <summary>
    /// Pairs a list of view levels with elevation mappings; both lists start null, so assign a list
    /// before calling Add, and no link between the two lists is enforced.
    /// </summary>
    public class LevelMapping
    {
        private List<ViewLevel> _Levels;
        private List<ResponseLevelsElevationMapping> _ElevationMappings;

        public List<ViewLevel> Levels
        {
            get
            {
                return this._Levels;
            }
            set
            {
                this._Levels = value;
            }
        }

        public List<ResponseLevelsElevationMapping> ElevationMappings
        {
            get
            {
                return this._ElevationMappings;
            }
            set
            {
                this._ElevationMappings = value;
            }
        }
    }

    /// <summary>
    /// Holds a 2D point as single-precision floats, so large coordinates keep fewer significant
    /// digits than a double would.
    /// </summary>
    public class MarkupCoordinate
    {
        private float _X;
        private float _Y;

        public float X
        {
            get
            {
                return this._X;
            }
            set
            {
                this._X = value;
            }
        }

        public float Y
        {
            get
            {
                return this._Y;
            }
            set
            {
                this._Y = value;
            }
        }
    }
}
