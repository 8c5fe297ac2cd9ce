/*
 * Declares plain data classes for the RPC layer: file uploads, property values with their
 * definitions, attribute matches, remote files, request and version details, elevation and name
 * mappings, and a date split into parts. Every class is only private backing fields exposed
 * through get/set properties, with no validation, defaults or cross-field checks, so whatever a
 * caller assigns is stored and returned unchanged. Reference-typed members stay null, and int,
 * double and bool members stay 0 or false until set. Some properties carry DataMemberAttribute
 * with IsRequired = false, which marks them optional for a data contract serializer. Objects nest:
 * Property holds a PropertyValue, which in turn holds SimpleDate and SimpleDateTime parts.
 */
namespace PluginCore.RPC {
    /// <summary>
    /// Carries a file's raw bytes together with its name, extension, metadata pairs and several
    /// identifiers; nothing here relates Extension to FileName, so a caller that needs both must
    /// set both.
    /// </summary>
    public class PostTaskPhoto {
        /// <summary>
        /// The getter returns the stored list itself rather than a copy, so adding to the returned
        /// list changes this object; the list is null until assigned.
        /// </summary>
        private System.Collections.Generic.List<KeyValueShared> MetadataField;
        /// <summary>
        /// The whole payload sits in memory as one array, and reading Data hands back that same
        /// array, so writes through it alter this object.
        /// </summary>
        private byte[] DataField;
        /// <summary>
        /// This is a plain int, so an unset value reads as 0 and cannot be told apart from an
        /// explicit 0, unlike the nullable UploadID and AreaFileRevisionID.
        /// </summary>
        private int CommentRevisionAttachmentIDField;
        private string ExtensionField;
        /// <summary>
        /// Nullable here means null stands for "not given" while 0 remains a real value that a
        /// reader can distinguish.
        /// </summary>
        private System.Nullable<int> UploadIDField;
        private System.Nullable<int> AreaFileRevisionIDField;
        private string FileNameField;
        private string BinaryStoreGuidField;
        public System.Collections.Generic.List<KeyValueShared> Metadata {
            get {
                return this.MetadataField;
            }
            set {
                this.MetadataField = value;
            }
        }
        public byte[] Data {
            get {
                return this.DataField;
            }
            set {
                this.DataField = value;
            }
        }
        /// <summary>
        /// IsRequired = false lets a data contract serializer accept input where this member is
        /// absent; the property then keeps its default of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public int CommentRevisionAttachmentID {
            get {
                return this.CommentRevisionAttachmentIDField;
            }
            set {
                this.CommentRevisionAttachmentIDField = value;
            }
        }
        public string Extension {
            get {
                return this.ExtensionField;
            }
            set {
                this.ExtensionField = value;
            }
        }
        /// <summary>
        /// Optional for a data contract serializer; when the member is absent the property stays
        /// null rather than becoming 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> UploadID {
            get {
                return this.UploadIDField;
            }
            set {
                this.UploadIDField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> AreaFileRevisionID {
            get {
                return this.AreaFileRevisionIDField;
            }
            set {
                this.AreaFileRevisionIDField = value;
            }
        }
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        /// <summary>
        /// Kept as a string, so no GUID format check happens here; any text, including an empty
        /// string, is stored as given.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string BinaryStoreGuid {
            get {
                return this.BinaryStoreGuidField;
            }
            set {
                this.BinaryStoreGuidField = value;
            }
        }
    }
    /// <summary>
    /// Groups a value with its definition and the chosen enumeration item as three independent
    /// references; nothing here checks that they agree, and any of them may be null.
    /// </summary>
    public class Property {
        private PropertyValue ValueField;
        private ViewPropertyDefinition DefinitionField;
        private EnumerationItem SelectedEnumerationItemField;
        public PropertyValue Value {
            get {
                return this.ValueField;
            }
            set {
                this.ValueField = value;
            }
        }
        public ViewPropertyDefinition Definition {
            get {
                return this.DefinitionField;
            }
            set {
                this.DefinitionField = value;
            }
        }
        /// <summary>
        /// Set independently of Value, so changing the selected item does not update
        /// Value.StoredValue or DisplayValue, and the reverse is also true.
        /// </summary>
        public EnumerationItem SelectedEnumerationItem {
            get {
                return this.SelectedEnumerationItemField;
            }
            set {
                this.SelectedEnumerationItemField = value;
            }
        }
    }
    /// <summary>
    /// Holds one value in several forms: StoredValue and DisplayValue strings plus optional typed
    /// DateValue, DateTimeValue and ListSelectionValues. None is derived from another, so code that
    /// changes StoredValue must update the other forms itself if they are read later.
    /// </summary>
    public class PropertyValue {
        /// <summary>
        /// Defaults to 0 when never set, which reads the same as an explicit 0.
        /// </summary>
        private int MasterIDField;
        private string NameField;
        private string StoredValueField;
        private string DisplayValueField;
        /// <summary>
        /// Date parts are held as SimpleDate and SimpleDateTime objects rather than
        /// System.DateTime, so they carry no range checks of their own.
        /// </summary>
        private SimpleDate DateValueField;
        private SimpleDateTime DateTimeValueField;
        private System.Collections.Generic.List<string> ListSelectionValuesField;
        private string InstanceIDField;
        public int MasterID {
            get {
                return this.MasterIDField;
            }
            set {
                this.MasterIDField = value;
            }
        }
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        public string StoredValue {
            get {
                return this.StoredValueField;
            }
            set {
                this.StoredValueField = value;
            }
        }
        public string DisplayValue {
            get {
                return this.DisplayValueField;
            }
            set {
                this.DisplayValueField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public SimpleDate DateValue {
            get {
                return this.DateValueField;
            }
            set {
                this.DateValueField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public SimpleDateTime DateTimeValue {
            get {
                return this.DateTimeValueField;
            }
            set {
                this.DateTimeValueField = value;
            }
        }
        /// <summary>
        /// Optional for a data contract serializer; the getter returns the stored list by
        /// reference, so edits through it change this object, and it is null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Collections.Generic.List<string> ListSelectionValues {
            get {
                return this.ListSelectionValuesField;
            }
            set {
                this.ListSelectionValuesField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string InstanceID {
            get {
                return this.InstanceIDField;
            }
            set {
                this.InstanceIDField = value;
            }
        }
    }
    /// <summary>
    /// Describes an attribute through several names (Name, MatchName, MatchedAttributeName,
    /// ColumnName), a TargetType string, a LayerFieldID and a type enum, all stored as given with
    /// no lookup or matching done here.
    /// </summary>
    public class RPC_SystemAttribute {
        private string TargetTypeField;
        private int LayerFieldIDField;
        private string MatchNameField;
        private string ColumnNameField;
        private string NameField;
        /// <summary>
        /// An unset enum field holds the member whose numeric value is 0, whatever that member is.
        /// </summary>
        private RPC_SystemAttributeTypeEnum TypeField;
        private string MatchedAttributeNameField;
        public string TargetType {
            get {
                return this.TargetTypeField;
            }
            set {
                this.TargetTypeField = value;
            }
        }
        /// <summary>
        /// Plain int, so an unset layer field reads as 0.
        /// </summary>
        public int LayerFieldID {
            get {
                return this.LayerFieldIDField;
            }
            set {
                this.LayerFieldIDField = value;
            }
        }
        public string MatchName {
            get {
                return this.MatchNameField;
            }
            set {
                this.MatchNameField = value;
            }
        }
        public string ColumnName {
            get {
                return this.ColumnNameField;
            }
            set {
                this.ColumnNameField = value;
            }
        }
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        public RPC_SystemAttributeTypeEnum Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        /// <summary>
        /// Kept separately from MatchName and Name; nothing here fills it from them, so it is null
        /// until some caller assigns it.
        /// </summary>
        public string MatchedAttributeName {
            get {
                return this.MatchedAttributeNameField;
            }
            set {
                this.MatchedAttributeNameField = value;
            }
        }
    }
    /// <summary>
    /// Describes a remote file by name, absolute URL, relative URL, thumbnail URL and optional ids;
    /// the URL strings are not checked or combined, so FileUrl and RelativeFileUrl can disagree.
    /// </summary>
    public class RemoteDescriptionFile {
        private string FileNameField;
        private string FileUrlField;
        private string RelativeFileUrlField;
        /// <summary>
        /// Nullable, so null means no upload id was given; unlike PropertyDescriptionFieldID it
        /// carries no DataMemberAttribute.
        /// </summary>
        private System.Nullable<int> UploadIDField;
        private string S3FileIDField;
        private string ThumbnailUrlField;
        private System.Nullable<int> PropertyDescriptionFieldIDField;
        public string FileName {
            get {
                return this.FileNameField;
            }
            set {
                this.FileNameField = value;
            }
        }
        public string FileUrl {
            get {
                return this.FileUrlField;
            }
            set {
                this.FileUrlField = value;
            }
        }
        public string RelativeFileUrl {
            get {
                return this.RelativeFileUrlField;
            }
            set {
                this.RelativeFileUrlField = value;
            }
        }
        public System.Nullable<int> UploadID {
            get {
                return this.UploadIDField;
            }
            set {
                this.UploadIDField = value;
            }
        }
        public string S3FileID {
            get {
                return this.S3FileIDField;
            }
            set {
                this.S3FileIDField = value;
            }
        }
        public string ThumbnailUrl {
            get {
                return this.ThumbnailUrlField;
            }
            set {
                this.ThumbnailUrlField = value;
            }
        }
        /// <summary>
        /// Optional for a data contract serializer; stays null when the member is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> PropertyDescriptionFieldID {
            get {
                return this.PropertyDescriptionFieldIDField;
            }
            set {
                this.PropertyDescriptionFieldIDField = value;
            }
        }
    }
    /// <summary>
    /// Collects per-request context: credentials, module, client name and version strings, a parsed
    /// ClientVersion, Url, CustomerId and method names, each stored independently.
    /// </summary>
    public class RequestInfo {
        /// <summary>
        /// Held as a plain string and returned unchanged by the getter, so any code holding this
        /// object can read it.
        /// </summary>
        private string AuthenticationField;
        /// <summary>
        /// An unset enum field holds the member whose numeric value is 0.
        /// </summary>
        private CalbedexFmModuleEnum ModuleField;
        private string ClientSoftwareNameField;
        private string ClientSoftwareVersionField;
        private string ClientSoftwareDisplayVersionField;
        private string MobilePlatformField;
        private VersionParser ClientVersionField;
        private string UrlField;
        private string CustomerIdField;
        private string FullRequestMethodNameField;
        private string ShortRequestMethodNameField;
        public string Authentication {
            get {
                return this.AuthenticationField;
            }
            set {
                this.AuthenticationField = value;
            }
        }
        public CalbedexFmModuleEnum Module {
            get {
                return this.ModuleField;
            }
            set {
                this.ModuleField = value;
            }
        }
        public string ClientSoftwareName {
            get {
                return this.ClientSoftwareNameField;
            }
            set {
                this.ClientSoftwareNameField = value;
            }
        }
        public string ClientSoftwareVersion {
            get {
                return this.ClientSoftwareVersionField;
            }
            set {
                this.ClientSoftwareVersionField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string ClientSoftwareDisplayVersion {
            get {
                return this.ClientSoftwareDisplayVersionField;
            }
            set {
                this.ClientSoftwareDisplayVersionField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string MobilePlatform {
            get {
                return this.MobilePlatformField;
            }
            set {
                this.MobilePlatformField = value;
            }
        }
        /// <summary>
        /// Optional for a data contract serializer; setting ClientSoftwareVersion does not fill
        /// this parsed form, so the two can differ or one can be null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public VersionParser ClientVersion {
            get {
                return this.ClientVersionField;
            }
            set {
                this.ClientVersionField = value;
            }
        }
        public string Url {
            get {
                return this.UrlField;
            }
            set {
                this.UrlField = value;
            }
        }
        public string CustomerId {
            get {
                return this.CustomerIdField;
            }
            set {
                this.CustomerIdField = value;
            }
        }
        /// <summary>
        /// Full and short method names are separate fields; neither is derived from the other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string FullRequestMethodName {
            get {
                return this.FullRequestMethodNameField;
            }
            set {
                this.FullRequestMethodNameField = value;
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string ShortRequestMethodName {
            get {
                return this.ShortRequestMethodNameField;
            }
            set {
                this.ShortRequestMethodNameField = value;
            }
        }
    }
    /// <summary>
    /// Pairs an elevation with an ExternalID string; Elevation defaults to 0.0, so an unset
    /// elevation looks the same as one at 0.
    /// </summary>
    public class ResponseLevelsElevationMapping {
        private double ElevationField;
        private string ExternalIDField;
        public double Elevation {
            get {
                return this.ElevationField;
            }
            set {
                this.ElevationField = value;
            }
        }
        public string ExternalID {
            get {
                return this.ExternalIDField;
            }
            set {
                this.ExternalIDField = value;
            }
        }
    }
    /// <summary>
    /// Both flags default to false, so a new instance reports VersionValid false until set; the
    /// flags are independent and can both be true.
    /// </summary>
    public class ResponseVersionInfo {
        private bool VersionValidField;
        private bool NewVersionAvailableField;
        private string ExtraInformationField;
        public bool VersionValid {
            get {
                return this.VersionValidField;
            }
            set {
                this.VersionValidField = value;
            }
        }
        public bool NewVersionAvailable {
            get {
                return this.NewVersionAvailableField;
            }
            set {
                this.NewVersionAvailableField = value;
            }
        }
        /// <summary>
        /// Free text with no format; null until assigned.
        /// </summary>
        public string ExtraInformation {
            get {
                return this.ExtraInformationField;
            }
            set {
                this.ExtraInformationField = value;
            }
        }
    }
    /// <summary>
    /// Pairs two parameter names as plain strings; nothing here checks that either name exists or
    /// is non-empty.
    /// </summary>
    public class RevitFmRoomMapping {
        private string CalbedexFmMatchNameField;
        private string RevitParameterNameField;
        public string CalbedexFmMatchName {
            get {
                return this.CalbedexFmMatchNameField;
            }
            set {
                this.CalbedexFmMatchNameField = value;
            }
        }
        public string RevitParameterName {
            get {
                return this.RevitParameterNameField;
            }
            set {
                this.RevitParameterNameField = value;
            }
        }
    }
    /// <summary>
    /// Stores year, month and day as separate ints with no range check: Month 13 or Day 31 in a
    /// 30-day month is kept as given. A new instance reads 0/0/0, and new DateTime(0, 0, 0) would
    /// throw ArgumentOutOfRangeException, so values here are not known to be valid dates.
    /// </summary>
    public class SimpleDate {
        private int YearField;
        private int MonthField;
        private int DayField;
        public int Year {
            get {
                return this.YearField;
            }
            set {
                this.YearField = value;
            }
        }
        public int Month {
            get {
                return this.MonthField;
            }
            set {
                this.MonthField = value;
            }
        }
        public int Day {
            get {
                return this.DayField;
            }
            set {
                this.DayField = value;
            }
        }
    }
}
