/*
 * Carries one photo over RPC as raw bytes with file name, extension and key-value metadata, plus
 * IDs linking it to an attachment or an upload.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class PostTaskPhoto
    {
        public List<KeyValueShared> Metadata { get; set; }
 
        public byte[] Data { get; set; }

        /// <summary>
        /// As a plain int, this reads 0 when never assigned, whereas UploadID and
        /// AreaFileRevisionID can be null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int CommentRevisionAttachmentID { get; set; }

        public string Extension { get; set; }

        /// <summary>
        /// Required if CommentRevisionAttachmentID is not set
        /// </summary>
        [DataMember(IsRequired=false)]
        public int? UploadID { get; set; }

        /// <summary>
        /// Required if CommentRevisionAttachmentID is not set
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? AreaFileRevisionID { get; set; }

        public string FileName { get; set; }
 
        [DataMember(IsRequired=false)]
        public string BinaryStoreGuid { get; set; }
    }
}
