/*
 * Defines plain data-carrying types for the RPC layer. Each class keeps private fields behind
 * get/set properties that read and write them directly, with no checks, conversion or side
 * effects. None of the types declares a constructor, so every field starts at its CLR default
 * until a caller assigns it: null for references and nullable ints, zero for int, double and
 * enums, and false for bool. Some properties carry DataMember(IsRequired = false), so a serializer
 * that honors that attribute accepts input where the member is absent. PropertyValue nests
 * SimpleDate and SimpleDateTime.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Holds raw photo bytes together with naming details and several optional identifiers. Nothing
    /// here derives Extension from FileName or checks that Data is non-empty, so each must be set
    /// on its own.
    /// </summary>
    public class PostTaskPhoto
    {
        /// <summary>
        /// The setter stores the caller's list reference itself, not a copy, so later changes to
        /// that list show through Metadata. It stays null until assigned.
        /// </summary>
        private List<KeyValueShared> metadata;

        /// <summary>
        /// Like Metadata, this keeps the array reference it is given, so writes to the caller's
        /// array are visible here.
        /// </summary>
        private byte[] data;

        /// <summary>
        /// Unlike UploadID and AreaFileRevisionID, this id is a non-nullable int. An unset value
        /// therefore reads as 0 rather than null, and code cannot tell 0 apart from "not provided".
        /// </summary>
        private int commentRevisionAttachmentId;

        private string extension;

        /// <summary>
        /// Nullable, so null marks "no upload id" distinctly from any numeric id, including 0.
        /// </summary>
        private int? uploadID;

        private int? areaFileRevisionID;

        private string fileName;

        private string binaryStoreGuid;

        public List<KeyValueShared> Metadata
        {
            get
            {
                return metadata;
            }
            set
            {
                metadata = value;
            }
        }

        public byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        /// <summary>
        /// IsRequired = false lets a payload omit this member; the field then keeps its default of
        /// 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int CommentRevisionAttachmentID
        {
            get
            {
                return commentRevisionAttachmentId;
            }
            set
            {
                commentRevisionAttachmentId = value;
            }
        }

        public string Extension
        {
            get
            {
                return extension;
            }
            set
            {
                extension = value;
            }
        }

        [DataMember(IsRequired = false)]
        public int? UploadID
        {
            get
            {
                return uploadID;
            }
            set
            {
                uploadID = value;
            }
        }

        [DataMember(IsRequired = false)]
        public int? AreaFileRevisionID
        {
            get
            {
                return areaFileRevisionID;
            }
            set
            {
                areaFileRevisionID = value;
            }
        }

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        /// <summary>
        /// Kept as a plain string; nothing here parses or validates it as a GUID.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid
        {
            get
            {
                return binaryStoreGuid;
            }
            set
            {
                binaryStoreGuid = value;
            }
        }
    }


    /// <summary>
    /// Carries one named value in several forms: a stored string, a display string, optional date
    /// or date-time parts, and an optional list of selections. The class does not keep these forms
    /// in step, so setting StoredValue leaves DisplayValue, DateValue and the rest unchanged.
    /// </summary>
    public class PropertyValue
    {
        /// <summary>
        /// A non-nullable int, so an instance that was never assigned reports MasterID 0.
        /// </summary>
        private int masterID;

        private string name;

        private string storedValue;

        private string displayValue;

        /// <summary>
        /// Holds a reference to a SimpleDate, so two PropertyValue objects given the same instance
        /// share later edits to it.
        /// </summary>
        private SimpleDate dateValue;

        private SimpleDateTime dateTimeValue;

        /// <summary>
        /// Stays null, not empty, when no selections were assigned, so readers must handle both
        /// null and an empty list.
        /// </summary>
        private List<string> listSelectionValues;

        private string instanceID;

        public int MasterID
        {
            get
            {
                return masterID;
            }
            set
            {
                masterID = value;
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

        public string StoredValue
        {
            get
            {
                return storedValue;
            }
            set
            {
                storedValue = value;
            }
        }

        public string DisplayValue
        {
            get
            {
                return displayValue;
            }
            set
            {
                displayValue = value;
            }
        }

        /// <summary>
        /// Optional in serialized form; when absent, DateValue stays null rather than holding a
        /// zeroed SimpleDate.
        /// </summary>
        [DataMember(IsRequired = false)]
        public SimpleDate DateValue
        {
            get
            {
                return dateValue;
            }
            set
            {
                dateValue = value;
            }
        }

        [DataMember(IsRequired = false)]
        public SimpleDateTime DateTimeValue
        {
            get
            {
                return dateTimeValue;
            }
            set
            {
                dateTimeValue = value;
            }
        }

        [DataMember(IsRequired = false)]
        public List<string> ListSelectionValues
        {
            get
            {
                return listSelectionValues;
            }
            set
            {
                listSelectionValues = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string InstanceID
        {
            get
            {
                return instanceID;
            }
            set
            {
                instanceID = value;
            }
        }
    }

    /// <summary>
    /// Describes one attribute entry through a target type, a layer field id, match and column
    /// names, a display name and a type value. Every field is independent; none is computed from
    /// another.
    /// </summary>
    public class RPC_SystemAttribute
    {
        private string targetType;

        private int layerFieldID;

        private string matchName;

        private string columnName;

        private string name;

        /// <summary>
        /// Defaults to the enum's zero value when never set, which may or may not be a named member
        /// of RPC_SystemAttributeTypeEnum.
        /// </summary>
        private RPC_SystemAttributeTypeEnum type;

        /// <summary>
        /// Stored separately from MatchName; nothing here copies one into the other or compares
        /// them.
        /// </summary>
        private string matchedAttributeName;

        public string TargetType
        {
            get
            {
                return targetType;
            }
            set
            {
                targetType = value;
            }
        }

        public int LayerFieldID
        {
            get
            {
                return layerFieldID;
            }
            set
            {
                layerFieldID = value;
            }
        }

        public string MatchName
        {
            get
            {
                return matchName;
            }
            set
            {
                matchName = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return columnName;
            }
            set
            {
                columnName = value;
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

        public RPC_SystemAttributeTypeEnum Type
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

        public string MatchedAttributeName
        {
            get
            {
                return matchedAttributeName;
            }
            set
            {
                matchedAttributeName = value;
            }
        }
    }

    /// <summary>
    /// Describes a remote file by name, absolute URL, relative URL, thumbnail URL and optional ids.
    /// FileUrl and RelativeFileUrl are set independently, so the class does not guarantee they
    /// point to the same file.
    /// </summary>
    public class RemoteDescriptionFile
    {
        private string fileName;

        private string fileUrl;

        private string relativeFileUrl;

        /// <summary>
        /// Nullable, so null means no upload id is known.
        /// </summary>
        private int? uploadId;

        private string s3FileID;

        private string thumbnailUrl;

        private int? propertyDescriptionFieldId;

        public string FileName
        {
            get
            {
                return fileName;
            }
            set
            {
                fileName = value;
            }
        }

        public string FileUrl
        {
            get
            {
                return fileUrl;
            }
            set
            {
                fileUrl = value;
            }
        }

        public string RelativeFileUrl
        {
            get
            {
                return relativeFileUrl;
            }
            set
            {
                relativeFileUrl = value;
            }
        }

        public int? UploadID
        {
            get
            {
                return uploadId;
            }
            set
            {
                uploadId = value;
            }
        }

        public string S3FileID
        {
            get
            {
                return s3FileID;
            }
            set
            {
                s3FileID = value;
            }
        }

        public string ThumbnailUrl
        {
            get
            {
                return thumbnailUrl;
            }
            set
            {
                thumbnailUrl = value;
            }
        }

        /// <summary>
        /// Optional in serialized form; it stays null when the member is omitted.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? PropertyDescriptionFieldID
        {
            get
            {
                return propertyDescriptionFieldId;
            }
            set
            {
                propertyDescriptionFieldId = value;
            }
        }
    }

    /// <summary>
    /// Gathers per-request context such as authentication text, module, client software details,
    /// URL, customer id and method names. Every property is a plain field access, so the object
    /// carries exactly what the caller filled in.
    /// </summary>
    public class RequestInfo
    {
        private string authentication;

        /// <summary>
        /// Defaults to the zero value of CalbedexFmModuleEnum if not assigned.
        /// </summary>
        private CalbedexFmModuleEnum module;

        private string clientSoftwareName;

        /// <summary>
        /// Raw version text. ClientVersion holds a VersionParser object and
        /// ClientSoftwareDisplayVersion a separate string; setting one never updates the others.
        /// </summary>
        private string clientSoftwareVersion;

        private string clientSoftwareDisplayVersion;

        private string mobilePlatform;

        /// <summary>
        /// Optional in serialized form and null until set, so any reader has to handle a missing
        /// parsed version.
        /// </summary>
        private VersionParser clientVersion;

        private string url;

        private string customerId;

        /// <summary>
        /// The full and short method names are stored independently; nothing here derives the short
        /// name from the full one.
        /// </summary>
        private string fullRequestMethodName;

        private string shortRequestMethodName;

        public string Authentication
        {
            get
            {
                return authentication;
            }
            set
            {
                authentication = value;
            }
        }

        public CalbedexFmModuleEnum Module
        {
            get
            {
                return module;
            }
            set
            {
                module = value;
            }
        }

        public string ClientSoftwareName
        {
            get
            {
                return clientSoftwareName;
            }
            set
            {
                clientSoftwareName = value;
            }
        }

        public string ClientSoftwareVersion
        {
            get
            {
                return clientSoftwareVersion;
            }
            set
            {
                clientSoftwareVersion = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string ClientSoftwareDisplayVersion
        {
            get
            {
                return clientSoftwareDisplayVersion;
            }
            set
            {
                clientSoftwareDisplayVersion = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string MobilePlatform
        {
            get
            {
                return mobilePlatform;
            }
            set
            {
                mobilePlatform = value;
            }
        }

        [DataMember(IsRequired = false)]
        public VersionParser ClientVersion
        {
            get
            {
                return clientVersion;
            }
            set
            {
                clientVersion = value;
            }
        }

        public string Url
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        public string CustomerId
        {
            get
            {
                return customerId;
            }
            set
            {
                customerId = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string FullRequestMethodName
        {
            get
            {
                return fullRequestMethodName;
            }
            set
            {
                fullRequestMethodName = value;
            }
        }

        [DataMember(IsRequired = false)]
        public string ShortRequestMethodName
        {
            get
            {
                return shortRequestMethodName;
            }
            set
            {
                shortRequestMethodName = value;
            }
        }
    }

    /// <summary>
    /// Pairs an elevation value with an external id. Elevation defaults to 0.0, which cannot be
    /// told apart from a real elevation of zero.
    /// </summary>
    public class ResponseLevelsElevationMapping
    {
        private double elevation;

        private string externalID;

        public double Elevation
        {
            get
            {
                return elevation;
            }
            set
            {
                elevation = value;
            }
        }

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
    }

    /// <summary>
    /// Reports version status through two flags and free text. Both flags default to false, so an
    /// unfilled instance reads as an invalid version with no update available.
    /// </summary>
    public class ResponseVersionInfo
    {
        private bool versionValid;

        private bool newVersionAvailable;

        private string extraInformation;

        public bool VersionValid
        {
            get
            {
                return versionValid;
            }
            set
            {
                versionValid = value;
            }
        }

        public bool NewVersionAvailable
        {
            get
            {
                return newVersionAvailable;
            }
            set
            {
                newVersionAvailable = value;
            }
        }

        public string ExtraInformation
        {
            get
            {
                return extraInformation;
            }
            set
            {
                extraInformation = value;
            }
        }
    }

    /// <summary>
    /// Pairs a CalbedexFmMatchName with a RevitParameterName as two plain strings; the class does
    /// not check that either is non-empty.
    /// </summary>
    public class RevitFmRoomMapping
    {
        private string calbedexFmMatchName;

        private string revitParameterName;

        public string CalbedexFmMatchName
        {
            get
            {
                return calbedexFmMatchName;
            }
            set
            {
                calbedexFmMatchName = value;
            }
        }

        public string RevitParameterName
        {
            get
            {
                return revitParameterName;
            }
            set
            {
                revitParameterName = value;
            }
        }
    }

    /// <summary>
    /// Stores Year, Month and Day as separate ints with no range checks, so values such as month 13
    /// or day 0 are accepted. An unset instance reads as 0/0/0, and passing those numbers to the
    /// DateTime constructor would throw ArgumentOutOfRangeException.
    /// </summary>
    public class SimpleDate
    {
        private int yearField;

        private int monthField;

        private int dayField;

        public int Year
        {
            get
            {
                return yearField;
            }
            set
            {
                yearField = value;
            }
        }

        /// <summary>
        /// No check ties Month to Year or Day; for example, Day 31 with Month 2 is stored as given.
        /// </summary>
        public int Month
        {
            get
            {
                return monthField;
            }
            set
            {
                monthField = value;
            }
        }

        public int Day
        {
            get
            {
                return dayField;
            }
            set
            {
                dayField = value;
            }
        }
    }
}
