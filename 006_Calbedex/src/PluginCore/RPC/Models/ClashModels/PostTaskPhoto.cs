/*
 * Carries one photo's bytes, extension and file name, with metadata and optional upload and
 * storage identifiers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC.Models.ClashModels
{
    public class PostTaskPhoto
    {
        private int commentRevisionAttachmentID;

        /// <summary>
        /// Not initialized, so it stays null until assigned, unlike the Photo list that ClashResult
        /// creates.
        /// </summary>
        public List<KeyValueShared> Metadata;

        public byte[] Data;

        public string Extension;

        /// <summary>
        /// Optional in serialized data; when it is absent, UploadID stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? UploadID;

        public int? AreaFileRevisionID;

        public string FileName;

        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid;

        public int CommentRevisionAttachmentID
        {
            get
            {
                return commentRevisionAttachmentID;
            }
            set
            {
                commentRevisionAttachmentID = value;
            }
        }
    }
}
