/*
 * Plain data holders carry project settings, user data, location images, level mappings, version
 * checks, site limits, upload results and validation results. Each property reads and writes its
 * own private backing field and does no checking. The data flows only through assignment: nothing
 * here calls another method or requires a call order. Members under the optional regions carry
 * DataMember with IsRequired = false, so incoming data may leave them out and they keep their
 * initial value.
 */
using System;

namespace Calbedex.Plugins.Core.RPC {
    /// <summary>
    /// Holds the view levels and the elevation mappings as two separate lists. Nothing here links
    /// an entry in one list to an entry in the other. Both lists stay null until assigned.
    /// </summary>
    public class LevelMapping
    {
        private System.Collections.Generic.List<ViewLevel> _Levels;
        public System.Collections.Generic.List<ViewLevel> Levels { get { return _Levels; } set { _Levels = value; } }
        private System.Collections.Generic.List<ResponseLevelsElevationMapping> _ElevationMappings;
        public System.Collections.Generic.List<ResponseLevelsElevationMapping> ElevationMappings { get { return _ElevationMappings; } set { _ElevationMappings = value; } }
    }
    /// <summary>
    /// Each identifier is nullable, so an unset value stays null and is not confused with an ID of
    /// 0.
    /// </summary>
    public class PluginProjectSetting
    {
        private string _ProjectName;
        public string ProjectName { get { return _ProjectName; } set { _ProjectName = value; } }
        /// <summary>
        /// Nullable&lt;T&gt; only accepts value types, so ProjectIdentifier must be a struct for
        /// this field to compile.
        /// </summary>
        private Nullable<ProjectIdentifier> _ProjectID;
        public Nullable<ProjectIdentifier> ProjectID { get { return _ProjectID; } set { _ProjectID = value; } }
        private Nullable<int> _SiteRightID;
        public Nullable<int> SiteRightID { get { return _SiteRightID; } set { _SiteRightID = value; } }
        private Nullable<int> _SiteID;
        public Nullable<int> SiteID { get { return _SiteID; } set { _SiteID = value; } }
        /// <summary>
        /// Neither list has an initializer, so readers get null, not an empty list, until something
        /// assigns one.
        /// </summary>
        private System.Collections.Generic.List<CADModulesEnum> _CADRights;
        public System.Collections.Generic.List<CADModulesEnum> CADRights { get { return _CADRights; } set { _CADRights = value; } }
        private System.Collections.Generic.List<ApplicationTypeEnum> _ApplicationType;
        public System.Collections.Generic.List<ApplicationTypeEnum> ApplicationType { get { return _ApplicationType; } set { _ApplicationType = value; } }
        private bool _IsFavorited;
        public bool IsFavorited { get { return _IsFavorited; } set { _IsFavorited = value; } }
        private string _PhotoURL;
        public string PhotoURL { get { return _PhotoURL; } set { _PhotoURL = value; } }
        private bool _IsBlocked;
        public bool IsBlocked { get { return _IsBlocked; } set { _IsBlocked = value; } }


        #region Optional properties (fallback handling needed)
        /// <summary>
        /// The explicit false matches the default for bool, so a payload without this member reads
        /// as not required.
        /// </summary>
        private bool _MFARequired = false;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool MFARequired { get { return _MFARequired; } set { _MFARequired = value; } }
        /// <summary>
        /// With no initializer, an absent value leaves the enum's zero value, whether or not that
        /// is a named member of FieldLevelEnum.
        /// </summary>
        private FieldLevelEnum _FieldLevel;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public FieldLevelEnum FieldLevel { get { return _FieldLevel; } set { _FieldLevel = value; } }
        private BoxLevelEnum _BoxLevel;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public BoxLevelEnum BoxLevel { get { return _BoxLevel; } set { _BoxLevel = value; } }
        #endregion
    }
    /// <summary>
    /// Both members are nullable, so a user with no recorded project or open time reads back null.
    /// </summary>
    public class PluginUserData
    {
        private Nullable<ProjectIdentifier> _LatestProjectID;
        public Nullable<ProjectIdentifier> LatestProjectID { get { return _LatestProjectID; } set { _LatestProjectID = value; } }
        private Nullable<System.DateTime> _LastLogProjectOpen;
        public Nullable<System.DateTime> LastLogProjectOpen { get { return _LastLogProjectOpen; } set { _LastLogProjectOpen = value; } }
    }
    /// <summary>
    /// Pairs an image's raw bytes with its type, file name and key/value metadata.
    /// </summary>
    public class PostLocationImage
    {
        private System.Collections.Generic.List<KeyValueShared> _Metadata;
        public System.Collections.Generic.List<KeyValueShared> Metadata { get { return _Metadata; } set { _Metadata = value; } }

        /// <summary>
        /// The getter returns the same array that was assigned, not a copy. Later changes to that
        /// array by the caller show up here.
        /// </summary>
        private byte[] _Data;
        public byte[] Data { get { return _Data; } set { _Data = value; } }

        private LocationImageTypeEnum _Type;
        public LocationImageTypeEnum Type { get { return _Type; } set { _Type = value; } }

        private string _FileName;
        public string FileName { get { return _FileName; } set { _FileName = value; } }

        #region Optional properties (fallback handling needed)
        /// <summary>
        /// Kept as a plain string, not a Guid, so no format is enforced. It is null when not
        /// supplied.
        /// </summary>
        private string _BinaryStoreGuid;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string BinaryStoreGuid { get { return _BinaryStoreGuid; } set { _BinaryStoreGuid = value; } }
        #endregion
    }

    /// <summary>
    /// Links one elevation value to the string ExternalID it belongs to.
    /// </summary>
    public class ResponseLevelsElevationMapping
    {
        private double _Elevation;
        public double Elevation { get { return _Elevation; } set { _Elevation = value; } }
        private string _ExternalID;
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }
    }
    /// <summary>
    /// The two flags are independent fields, and no rule here keeps them consistent with each
    /// other. ExtraInformation may be null.
    /// </summary>
    public class ResponseVersionInfo
    {
        private bool _VersionValid;
        public bool VersionValid { get { return _VersionValid; } set { _VersionValid = value; } }
        private bool _NewVersionAvailable;
        public bool NewVersionAvailable { get { return _NewVersionAvailable; } set { _NewVersionAvailable = value; } }
        private string _ExtraInformation;
        public string ExtraInformation { get { return _ExtraInformation; } set { _ExtraInformation = value; } }
    }
    /// <summary>
    /// Stores limits and usage as raw ints. No check keeps Used at or below Max, or either value
    /// non-negative. For example, MaxDrawings 10 with UsedDrawings 12 is stored exactly as given.
    /// </summary>
    public class SiteRestrictions
    {
        private int _MaxBuildingPolygons;
        public int MaxBuildingPolygons { get { return _MaxBuildingPolygons; } set { _MaxBuildingPolygons = value; } }
        private int _UsedBuildingPolygons;
        public int UsedBuildingPolygons { get { return _UsedBuildingPolygons; } set { _UsedBuildingPolygons = value; } }
        private int _MaxDrawings;
        public int MaxDrawings { get { return _MaxDrawings; } set { _MaxDrawings = value; } }
        private int _UsedDrawings;
        public int UsedDrawings { get { return _UsedDrawings; } set { _UsedDrawings = value; } }
        private bool _HasElements;
        public bool HasElements { get { return _HasElements; } set { _HasElements = value; } }
        private bool _Surroundings;
        public bool Surroundings { get { return _Surroundings; } set { _Surroundings = value; } }

        #region Optional properties (fallback handling needed)
        /// <summary>
        /// Defaults to false, so a payload that omits this member reads as levels not allowed.
        /// </summary>
        private bool _LevelsAllowed = false;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool LevelsAllowed { get { return _LevelsAllowed; } set { _LevelsAllowed = value; } }
        #endregion
    }
    /// <summary>
    /// Reports the two model IDs produced by an upload, plus one entry per drawing. Drawings is
    /// null until set.
    /// </summary>
    public class UploadResult
    {
        private int _BuildingModelBaseID;
        public int BuildingModelBaseID { get { return _BuildingModelBaseID; } set { _BuildingModelBaseID = value; } }
        private int _BuildingModelID;
        public int BuildingModelID { get { return _BuildingModelID; } set { _BuildingModelID = value; } }
        private System.Collections.Generic.List<UploadResultDrawingInfo> _Drawings;
        public System.Collections.Generic.List<UploadResultDrawingInfo> Drawings { get { return _Drawings; } set { _Drawings = value; } }
    }
    /// <summary>
    /// Pairs a drawing's ExternalID string with its integer ID. Both default to null and 0.
    /// </summary>
    public class UploadResultDrawingInfo
    {
        private string _ExternalID;
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }
        private int _ID;
        public int ID { get { return _ID; } set { _ID = value; } }
    }
    /// <summary>
    /// FolderID is a long, and GUID is an unchecked string like BinaryStoreGuid above.
    /// </summary>
    public class ValidateFileNameData
    {
        private string _FileName;
        public string FileName { get { return _FileName; } set { _FileName = value; } }
        private string _GUID;
        public string GUID { get { return _GUID; } set { _GUID = value; } }
        private long _FolderID;
        public long FolderID { get { return _FolderID; } set { _FolderID = value; } }
    }
    /// <summary>
    /// The member names are lowercase and must stay as written, since the properties are exposed
    /// under exactly these names. The errors and warnings lists are null until assigned, so readers
    /// need a null check before enumerating.
    /// </summary>
    public class ValidationResult
    {
        private System.Collections.Generic.List<string> _errors;
        public System.Collections.Generic.List<string> errors { get { return _errors; } set { _errors = value; } }
        private System.Collections.Generic.List<string> _warnings;
        public System.Collections.Generic.List<string> warnings { get { return _warnings; } set { _warnings = value; } }

        #region Optional properties (fallback handling needed)
        /// <summary>
        /// Null when absent. Nothing here requires it to agree with the errors list.
        /// </summary>
        private string _overAllError;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string overAllError { get { return _overAllError; } set { _overAllError = value; } }
        /// <summary>
        /// Each of these three members is a list of key/value pairs, not a dictionary. A repeated
        /// file GUID is therefore kept as a separate entry rather than rejected or merged.
        /// </summary>
        private System.Collections.Generic.List<KeyValueStringString> _fileGUIDToError;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public System.Collections.Generic.List<KeyValueStringString> fileGUIDToError { get { return _fileGUIDToError; } set { _fileGUIDToError = value; } }
        private System.Collections.Generic.List<KeyValueStringString> _fileGUIDToWarnings;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public System.Collections.Generic.List<KeyValueStringString> fileGUIDToWarnings { get { return _fileGUIDToWarnings; } set { _fileGUIDToWarnings = value; } }
        private System.Collections.Generic.List<KeyValueStringString> _fileGUIDServerError;
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public System.Collections.Generic.List<KeyValueStringString> fileGUIDServerError { get { return _fileGUIDServerError; } set { _fileGUIDServerError = value; } }
        #endregion
    }
}
