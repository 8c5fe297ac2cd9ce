using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Represents a file that only exists on a remote server. This is typically used for files on S3 or CloudFront
    /// </summary>
    public class RemoteDescriptionFile
    {
        /// <summary>
        /// Every member here is optional. The nullable IDs stay null when the server sends nothing.
        /// </summary>
        public string FileName { get; set; }

        public string FileUrl { get; set; }

        public string RelativeFileUrl { get; set; }

        /// <summary>
        /// Null, not 0, means no upload is linked.
        /// </summary>
        public int? UploadID { get; set; }

        public string S3FileID { get; set; }

        public string ThumbnailUrl { get; set; }

        [DataMember(IsRequired=false)]
        public int? PropertyDescriptionFieldID { get; set; }
    }
}
