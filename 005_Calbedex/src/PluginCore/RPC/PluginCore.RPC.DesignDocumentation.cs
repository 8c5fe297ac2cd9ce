namespace PluginCore.RPC {
    /// <summary>
    /// Payload for one photo upload tied to a task. No member is checked or filled in here, so the
    /// caller must set every value the server needs before sending.
    /// </summary>
    public class PostTaskPhoto {
        private System.Collections.Generic.List<KeyValueShared> MetadataField;
        /// <summary>
        /// The setter stores the caller's array reference, not a copy. Changing the array after
        /// assignment changes what gets sent.
        /// </summary>
        private byte[] DataField;
        private int CommentRevisionAttachmentIDField;
        private string ExtensionField;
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
        /// This is a plain int, so an omitted value and an explicit 0 both read back as 0. Use the
        /// nullable IDs below when "not set" must differ from zero.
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
        /// Nullable, so "no upload yet" arrives as null rather than 0. Test HasValue before using
        /// it.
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
        /// A string, so nothing here checks that it parses as a Guid. An empty string and null are
        /// different values on the wire.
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
    /// A property pairs a value with its definition. Any of the three parts may be null, because
    /// nothing here requires them to be set together.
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
    /// Maps a server-side attribute onto a model attribute. LayerFieldID is a plain int, so an
    /// unset mapping reads as 0.
    /// </summary>
    public class RPC_SystemAttribute {
        private string TargetTypeField;
        private int LayerFieldIDField;
        private string MatchNameField;
        private string ColumnNameField;
        private string NameField;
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
    /// Metadata sent with each request. Authentication holds credential text, so keep it out of
    /// logs and exception messages.
    /// </summary>
    public class RequestInfo {
        private string AuthenticationField;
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
        /// <summary>
        /// An enum field defaults to its zero member when not set. A request built without setting
        /// Module carries that member.
        /// </summary>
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
        /// <summary>
        /// Optional human-readable form of the version. ClientSoftwareVersion is the field that is
        /// always present.
        /// </summary>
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
        /// Optional parsed version object. It is null when omitted, so guard before dereferencing.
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
    /// Pairs a server match name with a model parameter name. Matching is by string, so differences
    /// in case or spacing between the two names will not line up.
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
}
