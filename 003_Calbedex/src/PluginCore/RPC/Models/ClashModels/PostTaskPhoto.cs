using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace PluginCore.RPC.Models.ClashModels
{
    /// <summary>
    /// Photo attached to a clash, sent as raw bytes with an extension, file name and metadata.
    /// </summary>
    public class PostTaskPhoto
    {
        /// @brief This property is ignored as the calbedexFM API won't
        /// accept any value passed in this property. It will be
        /// populated after a successful result of the post photo call
        private int _commentRevisionAttachmentID;
        /// <summary>
        /// This property only wraps the field noted above; it reads 0 until a value is assigned.
        /// </summary>
        public int CommentRevisionAttachmentID
        {
            get { return _commentRevisionAttachmentID; }
            set { _commentRevisionAttachmentID = value; }
        }

        public List<KeyValueShared> Metadata;

        public byte[] Data;
        
        public string Extension;
        
        /// <summary>
        /// Optional; null means no upload id has been set.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? UploadID;
        
        /// <summary>
        /// Null when the photo is tied to no area file revision.
        /// </summary>
        public int? AreaFileRevisionID;
        
        public string FileName;
        
        [DataMember(IsRequired = false)]
        public string BinaryStoreGuid;
    }
}
