/*
 * Plain data-transfer classes: a binary payload with file name, extension and metadata, a property
 * with its value and definition, a property's stored and displayed values, and several small
 * mapping, request and result records ending with a year-month-day date. Each class only holds
 * state in private fields behind get/set properties, with no validation, computation or calls
 * between members. The classes link by type, so a Property carries a PropertyValue, which may in
 * turn carry a SimpleDate. Members tagged DataMemberAttribute(IsRequired = false) are declared
 * optional for data-contract serialization.
 */
using System.Collections.Generic;
namespace PluginCore.RPC
{
    public class PostTaskPhoto
	{
		/// <summary>
		/// Stored by reference: the setter keeps the caller's list, so later changes to that list
		/// show through Metadata. Null is accepted.
		/// </summary>
		private List<KeyValueShared> metadata;

		/// <summary>
		/// Holds the caller's array itself, not a copy, so writing into the array after assigning
		/// Data changes what this object carries. Both null and empty arrays are accepted.
		/// </summary>
		private byte[] data;

		/// <summary>
		/// Non-nullable, so an omitted value reads as 0 rather than as absent. UploadID, by
		/// contrast, stays null when never set.
		/// </summary>
		private int commentRevisionAttachmentID;

		private string extension;

		/// <summary>
		/// Null means no ID was given. Any assigned value, including 0, is distinct from that
		/// state.
		/// </summary>
		private int? uploadID;

		private int? areaFileRevisionID;

		private string fileName;

		private string binaryStoreGuid;

		public List<KeyValueShared> Metadata
		{
			get { return metadata; }
			set { metadata = value; }
		}

		public byte[] Data
		{
			get { return data; }
			set { data = value; }
		}

		/// <summary>
		/// IsRequired = false lets a data-contract deserializer accept a payload that lacks this
		/// member. The property then keeps its default, which is 0 here.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public int CommentRevisionAttachmentID
		{
			get { return commentRevisionAttachmentID; }
			set { commentRevisionAttachmentID = value; }
		}

		public string Extension
		{
			get { return extension; }
			set { extension = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public int? UploadID
		{
			get { return uploadID; }
			set { uploadID = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public int? AreaFileRevisionID
		{
			get { return areaFileRevisionID; }
			set { areaFileRevisionID = value; }
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public string BinaryStoreGuid
		{
			get { return binaryStoreGuid; }
			set { binaryStoreGuid = value; }
		}
    }

}

namespace PluginCore.RPC
{
    public class Property
	{
		/// <summary>
		/// This field shares its name with the setter's implicit parameter, which is why the setter
		/// below must qualify it.
		/// </summary>
		private PropertyValue value;

		private ViewPropertyDefinition definition;

		private EnumerationItem selectedEnumerationItem;

		public PropertyValue Value
		{
			// Getters have no implicit value parameter, so here the name resolves to the field.
			get { return value; }
			// Without this., the assignment would copy the parameter onto itself and the field
			// would never change.
			set { this.value = value; }
		}

		public ViewPropertyDefinition Definition
		{
			get { return definition; }
			set { definition = value; }
		}

		public EnumerationItem SelectedEnumerationItem
		{
			get { return selectedEnumerationItem; }
			set { selectedEnumerationItem = value; }
		}
	}

}

namespace PluginCore.RPC
{
    public class PropertyValue
	{
		/// <summary>
		/// A non-nullable int that defaults to 0, whereas InstanceID is a string that stays null
		/// until set.
		/// </summary>
		private int masterID;

		private string name;

		private string storedValue;

		private string displayValue;

		/// <summary>
		/// Optional date forms of the value, and either may be null. Nothing in this class keeps
		/// them consistent with StoredValue or DisplayValue.
		/// </summary>
		private SimpleDate dateValue;

		private SimpleDateTime dateTimeValue;

		/// <summary>
		/// Null and an empty list are distinct states here, and the list reference is kept exactly
		/// as given.
		/// </summary>
		private System.Collections.Generic.List<string> listSelectionValues;

		private string instanceID;

		public int MasterID
		{
			get { return masterID; }
			set { masterID = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string StoredValue
		{
			get { return storedValue; }
			set { storedValue = value; }
		}

		public string DisplayValue
		{
			get { return displayValue; }
			set { displayValue = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public SimpleDate DateValue
		{
			get { return dateValue; }
			set { dateValue = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public SimpleDateTime DateTimeValue
		{
			get { return dateTimeValue; }
			set { dateTimeValue = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public System.Collections.Generic.List<string> ListSelectionValues
		{
			get { return listSelectionValues; }
			set { listSelectionValues = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public string InstanceID
		{
			get { return instanceID; }
			set { instanceID = value; }
		}
    }

}

namespace PluginCore.RPC
{
    public class RPC_SystemAttribute
	{
		private string targetType;

		private int layerFieldID;

		private string matchName;

		private string columnName;

		private string name;

		/// <summary>
		/// An unset Type holds the enum's zero value, whether or not the enum names a member for
		/// it.
		/// </summary>
		private RPC_SystemAttributeTypeEnum type;

		private string matchedAttributeName;

		public string TargetType
		{
			get { return targetType; }
			set { targetType = value; }
		}

		public int LayerFieldID
		{
			get { return layerFieldID; }
			set { layerFieldID = value; }
		}

		public string MatchName
		{
			get { return matchName; }
			set { matchName = value; }
		}

		public string ColumnName
		{
			get { return columnName; }
			set { columnName = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public RPC_SystemAttributeTypeEnum Type
		{
			get { return type; }
			set { type = value; }
		}

		public string MatchedAttributeName
		{
			get { return matchedAttributeName; }
			set { matchedAttributeName = value; }
		}
    }

}

namespace PluginCore.RPC
{
    public class RemoteDescriptionFile
	{
		private string fileName;

		private string fileUrl;

		private string relativeFileUrl;

		private int? uploadID;

		private string s3FileID;

		private string thumbnailUrl;

		private int? propertyDescriptionFieldID;

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public string FileUrl
		{
			get { return fileUrl; }
			set { fileUrl = value; }
		}

		public string RelativeFileUrl
		{
			get { return relativeFileUrl; }
			set { relativeFileUrl = value; }
		}

		public int? UploadID
		{
			get { return uploadID; }
			set { uploadID = value; }
		}

		public string S3FileID
		{
			get { return s3FileID; }
			set { s3FileID = value; }
		}

		public string ThumbnailUrl
		{
			get { return thumbnailUrl; }
			set { thumbnailUrl = value; }
		}

		/// <summary>
		/// This is the only member of the class declared optional; the other properties carry no
		/// data-member attribute.
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public int? PropertyDescriptionFieldID
		{
			get { return propertyDescriptionFieldID; }
			set { propertyDescriptionFieldID = value; }
		}
	}

}

namespace PluginCore.RPC
{
    public class RequestInfo
	{
		private string authentication;

		/// <summary>
		/// Defaults to the enum's zero value when never assigned.
		/// </summary>
		private CalbedexFmModuleEnum module;

		private string clientSoftwareName;

		private string clientSoftwareVersion;

		private string clientSoftwareDisplayVersion;

		private string mobilePlatform;

		/// <summary>
		/// Kept alongside the string ClientSoftwareVersion. The class does not derive one from the
		/// other, so both must be set if both are needed.
		/// </summary>
		private VersionParser clientVersion;

		private string url;

		private string customerId;

		private string fullRequestMethodName;

		private string shortRequestMethodName;

		public string Authentication
		{
			get { return authentication; }
			set { authentication = value; }
		}

		public CalbedexFmModuleEnum Module
		{
			get { return module; }
			set { module = value; }
		}

		public string ClientSoftwareName
		{
			get { return clientSoftwareName; }
			set { clientSoftwareName = value; }
		}

		public string ClientSoftwareVersion
		{
			get { return clientSoftwareVersion; }
			set { clientSoftwareVersion = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public string ClientSoftwareDisplayVersion
		{
			get { return clientSoftwareDisplayVersion; }
			set { clientSoftwareDisplayVersion = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public string MobilePlatform
		{
			get { return mobilePlatform; }
			set { mobilePlatform = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public VersionParser ClientVersion
		{
			get { return clientVersion; }
			set { clientVersion = value; }
		}

		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		public string CustomerId
		{
			get { return customerId; }
			set { customerId = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public string FullRequestMethodName
		{
			get { return fullRequestMethodName; }
			set { fullRequestMethodName = value; }
		}

		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public string ShortRequestMethodName
		{
			get { return shortRequestMethodName; }
			set { shortRequestMethodName = value; }
		}
    }

}

namespace PluginCore.RPC
{
    public class ResponseLevelsElevationMapping
	{
		/// <summary>
		/// Defaults to 0.0, so a real elevation of 0 cannot be told apart from an unset one.
		/// </summary>
		private double elevation;

		private string externalID;

		public double Elevation
		{
			get { return elevation; }
			set { elevation = value; }
		}

		public string ExternalID
		{
			get { return externalID; }
			set { externalID = value; }
		}
	}

}

namespace PluginCore.RPC
{
    public class ResponseVersionInfo
	{
		/// <summary>
		/// Both flags default to false, so a freshly built instance reports an invalid version and
		/// no new version available until they are set.
		/// </summary>
		private bool versionValid;

		private bool newVersionAvailable;

		private string extraInformation;

		public bool VersionValid
		{
			get { return versionValid; }
			set { versionValid = value; }
		}

		public bool NewVersionAvailable
		{
			get { return newVersionAvailable; }
			set { newVersionAvailable = value; }
		}

		public string ExtraInformation
		{
			get { return extraInformation; }
			set { extraInformation = value; }
		}
	}
}

namespace PluginCore.RPC
{
    public class RevitFmRoomMapping
	{
		private string calbedexFmMatchName;

		private string revitParameterName;

		public string CalbedexFmMatchName
		{
			get { return calbedexFmMatchName; }
			set { calbedexFmMatchName = value; }
		}

		public string RevitParameterName
		{
			get { return revitParameterName; }
			set { revitParameterName = value; }
		}
	}

}

namespace PluginCore.RPC
{
    /// <summary>
    /// No validation is done: any int is accepted, so values such as Month = 13 or Day = 0 are
    /// stored as given. A new instance reads 0/0/0, which System.DateTime cannot represent because
    /// its smallest year is 1.
    /// </summary>
    public class SimpleDate
	{
		private int year;

		private int month;

		private int day;

		public int Year
		{
			get { return year; }
			set { year = value; }
		}

		public int Month
		{
			get { return month; }
			set { month = value; }
		}

		public int Day
		{
			get { return day; }
			set { day = value; }
		}
	}
}
