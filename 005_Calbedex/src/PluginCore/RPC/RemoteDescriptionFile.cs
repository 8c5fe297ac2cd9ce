namespace PluginCore.RPC
{
    /// <summary>
    /// Describes a file held by the server. FileUrl and RelativeFileUrl are independent strings;
    /// neither is derived from the other here.
    /// </summary>
    public class RemoteDescriptionFile {
        private string FileNameField;
        private string FileUrlField;
        private string RelativeFileUrlField;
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
        /// <summary>
        /// Null when the file has no upload record. The value is never defaulted to 0.
        /// </summary>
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
        /// Only this member is marked optional. The other members of this class carry no attribute
        /// at all.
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
}
