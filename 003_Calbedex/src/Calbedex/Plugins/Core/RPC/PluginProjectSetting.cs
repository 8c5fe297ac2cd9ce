using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Markup;
using System.Security.Cryptography;
using System.IO;
using Calbedex.ShardDiscoveryService.ApiClient;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Plugin Project Setting DataContract
    /// </summary>
    public class PluginProjectSetting
    {
        /// <summary>
        /// Each property reads and writes its backing field directly with no checks, so the
        /// server's values, including nulls, are stored exactly as sent.
        /// </summary>
        private string mProjectName;
        /// <summary>
        /// Kept nullable so that a missing project ID stays null instead of becoming Guid.Empty.
        /// Callers must check HasValue before use.
        /// </summary>
        private Guid? mProjectID;
        /// <summary>
        /// Nullable so that a missing right stays distinguishable from a real ID of 0.
        /// </summary>
        private int? mSiteRightID;
        private int? mSiteID;
        /// <summary>
        /// Null when the payload leaves it out, so check for null before iterating. Duplicates are
        /// kept as sent.
        /// </summary>
        private List<CADModulesEnum> mCADRights;
        private List<ApplicationTypeEnum> mApplicationType;
        /// <summary>
        /// The bool flags here read false whenever the payload omits them.
        /// </summary>
        private bool mIsFavorited;
        private string mPhotoURL;
        private bool mIsBlocked;
        private bool mMFARequired;
        /// <summary>
        /// When the payload omits this field, it holds the enum member whose value is 0, not null.
        /// </summary>
        private FieldLevelEnum mFieldLevel;
        private BoxLevelEnum mBoxLevel;

        /// <summary>
        /// Project name
        /// </summary>
        public string ProjectName { get => mProjectName; set => mProjectName = value; }

        /// <summary>
        /// Project Guid ID
        /// </summary>
        public Guid? ProjectID { get => mProjectID; set => mProjectID = value; }

        /// <summary>
        /// Project right ID
        /// </summary>
        public int? SiteRightID { get => mSiteRightID; set => mSiteRightID = value; }

        /// <summary>
        /// Project ID
        /// </summary>
        public int? SiteID { get => mSiteID; set => mSiteID = value; }

        /// <summary>
        /// Model Rights for plugin
        /// </summary>
        public List<CADModulesEnum> CADRights { get => mCADRights; set => mCADRights = value; }

        /// <summary>
        /// Application Type to the site
        /// </summary>
        public List<ApplicationTypeEnum> ApplicationType { get => mApplicationType; set => mApplicationType = value; }

        /// <summary>
        /// Set Favorited value
        /// </summary>
        public bool IsFavorited { get => mIsFavorited; set => mIsFavorited = value; }

        /// <summary>
        /// Photo URL
        /// </summary>
        public string PhotoURL { get => mPhotoURL; set => mPhotoURL = value; }

        /// <summary>
        /// is blocked
        /// </summary>
        public bool IsBlocked { get => mIsBlocked; set => mIsBlocked = value; }

        /// <summary>
        /// is MFA required poll
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool MFARequired { get => mMFARequired; set => mMFARequired = value; }

        /// <summary>
        /// Field Level
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public FieldLevelEnum FieldLevel { get => mFieldLevel; set => mFieldLevel = value; }

        /// <summary>
        /// Box Level
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public BoxLevelEnum BoxLevel { get => mBoxLevel; set => mBoxLevel = value; }
    }


    /// <summary>
    /// Information collected for a plugin User
    /// </summary>
    public class PluginUserData
    {
        /// <summary>
        /// The field name differs from the property LatestProjectID. Serializers use the property
        /// name, so renaming the property changes the wire name and renaming the field does not.
        /// </summary>
        private Guid? mProjectID;
        /// <summary>
        /// Null means no project-open log has been recorded yet.
        /// </summary>
        private DateTime? mLastLogProjectOpen;

        /// <summary>
        /// Project Guid ID of the last opened project
        /// </summary>
        public Guid? LatestProjectID { get => mProjectID; set => mProjectID = value; }

        /// <summary>
        /// Time when the last log of information about project open occurred
        /// </summary>
        public DateTime? LastLogProjectOpen { get => mLastLogProjectOpen; set => mLastLogProjectOpen = value; }
    }


    /// <summary>
    /// Model of an image used when posting location image
    /// </summary>
    public class PostLocationImage
    {
        /// <summary>
        /// The pairs are kept in a list, not a dictionary, so repeated keys survive and their order
        /// is preserved.
        /// </summary>
        private List<KeyValueShared> mMetadata;
        /// <summary>
        /// The setter stores the caller's array reference without copying. Later changes to that
        /// array show up in Data.
        /// </summary>
        private byte[] mData;
        private LocationImageTypeEnum mType;
        private string mFileName;
        /// <summary>
        /// Stays null unless the image went through the BinaryStore upload, so a null here is a
        /// normal value.
        /// </summary>
        private string mBinaryStoreGuid;

        /// <summary>
        /// List of key-value pair strings containing metadata about the image
        /// </summary>
        public List<KeyValueShared> Metadata { get => mMetadata; set => mMetadata = value; }

        /// <summary>
        /// Binary data of the image
        /// </summary>
        public byte[] Data { get => mData; set => mData = value; }

        /// <summary>
        /// Type of the image
        /// </summary>
        public LocationImageTypeEnum Type { get => mType; set => mType = value; }

        /// <summary>
        /// File name of the image
        /// </summary>
        public string FileName { get => mFileName; set => mFileName = value; }

        /// <summary>
        /// Binary store guid (is only set when uploading it to the BinaryStore) (Can be null)
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string BinaryStoreGuid { get => mBinaryStoreGuid; set => mBinaryStoreGuid = value; }

    }


    /// <summary>
    /// Model of the elevation mapping from server
    /// </summary>
    public class ResponseLevelsElevationMapping
    {
        /// <summary>
        /// A double, so exact equality comparisons between elevations can fail after arithmetic.
        /// </summary>
        private double mElevation;
        /// <summary>
        /// The key that links this elevation to a level on the client side.
        /// </summary>
        private string mExternalID;


        /// <summary>
        /// Project elevation
        /// </summary>
        public double Elevation { get => mElevation; set => mElevation = value; }

        /// <summary>
        /// External Id
        /// </summary>
        public string ExternalID { get => mExternalID; set => mExternalID = value; }
    }



    /// <summary>
    /// Model of the version info from the server
    /// </summary>
    public class ResponseVersionInfo
    {
        /// <summary>
        /// These flags are independent. A version can be valid while a newer one is also available.
        /// </summary>
        private bool mVersionValid;
        private bool mNewVersionAvailable;
        private string mExtraInformation;

        /// <summary>
        /// Plugin verion is valid or not
        /// </summary>
        public bool VersionValid { get => mVersionValid; set => mVersionValid = value; }

        /// <summary>
        /// New version available or not
        /// </summary>
        public bool NewVersionAvailable { get => mNewVersionAvailable; set => mNewVersionAvailable = value; }

        /// <summary>
        /// Any extra information from the server
        /// </summary>
        public string ExtraInformation { get => mExtraInformation; set => mExtraInformation = value; }
    }


    /// <summary>
    /// Model containing restrictions of the site
    /// </summary>
    public class SiteRestrictions
    {
        /// <summary>
        /// Remaining capacity is MaxBuildingPolygons minus UsedBuildingPolygons. For example, 10
        /// allowed with 7 used leaves 3.
        /// </summary>
        private int mMaxBuildingPolygons;
        private int mUsedBuildingPolygons;
        /// <summary>
        /// The same subtraction gives the drawings left. For example, 5 allowed with 5 used leaves
        /// 0.
        /// </summary>
        private int mMaxDrawings;
        private int mUsedDrawings;
        /// <summary>
        /// False means the site is in "Box Mode", per the property's summary.
        /// </summary>
        private bool mHasElements;
        private bool mSurroundings;
        /// <summary>
        /// Reads false when the server omits it, so levels count as not allowed by default.
        /// </summary>
        private bool mLevelsAllowed;

        /// <summary>
        /// Max number of allowed BuildingModelPolygons by the site right
        /// </summary>
        public int MaxBuildingPolygons { get => mMaxBuildingPolygons; set => mMaxBuildingPolygons = value; }

        /// <summary>
        /// Total number of used BuildingModelPolygons in site
        /// </summary>
        public int UsedBuildingPolygons { get => mUsedBuildingPolygons; set => mUsedBuildingPolygons = value; }

        /// <summary>
        /// Max number of allowed Drawings by the site right
        /// </summary>
        public int MaxDrawings { get => mMaxDrawings; set => mMaxDrawings = value; }

        /// <summary>
        /// Total number of used Drawings in site
        /// </summary>
        public int UsedDrawings { get => mUsedDrawings; set => mUsedDrawings = value; }

        /// <summary>
        /// Boolean for if the current site has elements or it's in "Box Mode"
        /// </summary>
        public bool HasElements { get => mHasElements; set => mHasElements = value; }

        /// <summary>
        /// Boolean for if there should be shown surrounding buildings
        /// </summary>
        public bool Surroundings { get => mSurroundings; set => mSurroundings = value; }

        /// <summary>
        /// Boolean for if uploading levels is allowed
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool LevelsAllowed { get => mLevelsAllowed; set => mLevelsAllowed = value; }
    }


    /// <summary>
    /// Model for showing the result from a upload 
    /// </summary>
    public class UploadResult
    {
        /// <summary>
        /// Both IDs default to 0 when the payload leaves them out.
        /// </summary>
        private int mBuildingModelBaseID;
        private int mBuildingModelID;
        /// <summary>
        /// Null if no drawing list was returned. Each entry maps an ExternalID to a server ID.
        /// </summary>
        private List<UploadResultDrawingInfo> mDrawings;

        /// <summary>
        /// Building model base ID
        /// </summary>
        public int BuildingModelBaseID { get => mBuildingModelBaseID; set => mBuildingModelBaseID = value; }

        /// <summary>
        /// Building model ID
        /// </summary>
        public int BuildingModelID { get => mBuildingModelID; set => mBuildingModelID = value; }

        /// <summary>
        /// List of all drawings uploaded
        /// </summary>
        public List<UploadResultDrawingInfo> Drawings { get => mDrawings; set => mDrawings = value; }
    }


    /// <summary>
    /// Drawing info from upload, basically a mapping from external id to id
    /// </summary>
    public class UploadResultDrawingInfo
    {
        /// <summary>
        /// The ID the client sent, used to match this entry back to its local drawing.
        /// </summary>
        private string mExternalID;
        private int mID;

        /// <summary>
        /// External ID
        /// </summary>
        public string ExternalID { get => mExternalID; set => mExternalID = value; }

        /// <summary>
        /// ID
        /// </summary>
        public int ID { get => mID; set => mID = value; }
    }


    /// <summary>
    /// Data used when validating a filename
    /// </summary>
    public class ValidateFileNameData
    {
        private string mFileName;
        /// <summary>
        /// Kept as a string, not a Guid, so any text the server sends is accepted.
        /// </summary>
        private string mGUID;
        /// <summary>
        /// A long, unlike the int IDs elsewhere in this file.
        /// </summary>
        private long mFolderID;

        /// <summary>
        /// File name
        /// </summary>
        public string FileName { get => mFileName; set => mFileName = value; }

        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get => mGUID; set => mGUID = value; }

        /// <summary>
        /// Folder ID
        /// </summary>
        public long FolderID { get => mFolderID; set => mFolderID = value; }
    }

    /// <summary>
    /// Result after validation
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// The public property names in this class are lowercase and act as wire names. Renaming
        /// them changes the keys that are read and written.
        /// </summary>
        private List<string> mErrors;
        private List<string> mWarnings;
        private string mOverAllError;
        /// <summary>
        /// Keyed by file name and/or GUID in a list of pairs, so several entries may share one key.
        /// </summary>
        private List<KeyValueStringString> mFileGUIDToErrors;
        private List<KeyValueStringString> mFileGUIDToWarnings;
        /// <summary>
        /// The field name differs from the property fileGUIDServerError. Only the property name
        /// matters on the wire.
        /// </summary>
        private List<KeyValueStringString> mServerErrors;

        /// <summary>
        /// List of errors
        /// </summary>
        public List<string> errors { get => mErrors; set => mErrors = value; }

        /// <summary>
        /// List of warnings
        /// </summary>
        public List<string> warnings { get => mWarnings; set => mWarnings = value; }

        /// <summary>
        /// Over all error message for web validation
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string overAllError { get => mOverAllError; set => mOverAllError = value; }

        /// <summary>
        /// List of errors mapping filenames and/or guids to errors
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToError { get => mFileGUIDToErrors; set => mFileGUIDToErrors = value; }

        /// <summary>
        /// List of warnings mapping filenames and/or guids to warnings
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDToWarnings { get => mFileGUIDToWarnings; set => mFileGUIDToWarnings = value; }

        /// <summary>
        /// List of errors mapping filenames and/or guids to server errors
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<KeyValueStringString> fileGUIDServerError { get => mServerErrors; set => mServerErrors = value; }

    }


    /// <summary>
    /// Simple view of a building
    /// </summary>
    public class ViewBuilding
    {
        private int mBuildingID;
        private int mBaseID;
        private string mName;
        /// <summary>
        /// Optional in the payload, so it can be null even when Name is set.
        /// </summary>
        private string mTag;
        /// <summary>
        /// The client-side path to the model's cached copy.
        /// </summary>
        private string mCachePath;

        /// <summary>
        /// Building ID
        /// </summary>
        public int BuildingID { get => mBuildingID; set => mBuildingID = value; }

        /// <summary>
        /// Building Base ID
        /// </summary>
        public int BaseID { get => mBaseID; set => mBaseID = value; }

        /// <summary>
        /// Name of building
        /// </summary>
        public string Name { get => mName; set => mName = value; }

        /// <summary>
        /// Name of drawing (in selected language)
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string Tag { get => mTag; set => mTag = value; }

        /// <summary>
        /// CachePath of model
        /// </summary>
        public string CachePath { get => mCachePath; set => mCachePath = value; }
    }
}
