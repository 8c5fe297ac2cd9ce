using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace PluginCore.RPC
{
		/// <summary>
		/// Upload payload for a task photo. A file is identified either by Data with FileName and
		/// Extension, or by UploadID or BinaryStoreGuid for a file already stored.
		/// CommentRevisionAttachmentID is a plain int, so an unset value arrives as 0 rather than
		/// null. Optional members may be absent from the message without failing deserialization.
		/// </summary>
		public class PostTaskPhoto
		{

        /// <summary>
        /// A short description of the image. Could be thought of as its "title."
        /// </summary>
         public List<KeyValueShared> Metadata { get; set; }


			 
        /// <summary>
        /// The raw image data being transmitted, in the desired uploaded format.
        /// </summary>
         public byte[] Data { get; set; }


			 
        /// <summary>
        /// The CommentRevisionAttachment that this image is attached to in the system.
        /// </summary>
        [DataMember(IsRequired = false)]
         public int CommentRevisionAttachmentID { get; set; }


			 
        /// <summary>
        /// The file extension that should be used when uploading the file.
        /// </summary>
         public string Extension { get; set; }


			 
        /// <summary>
        /// An alternative way to identify the binary file being referenced in the database. If this value is specified, the file already has to be in the database.
        /// </summary>
        [DataMember(IsRequired = false)]
         public Nullable<int> UploadID { get; set; }


			 
        /// <summary>
        /// The AreaFileRevision to use as the source coordinate system for model files.
        /// </summary> 
        [DataMember(IsRequired = false)]
        public Nullable<int> AreaFileRevisionID { get; set; }


			 
        /// <summary>
        /// The file name to be used for the file when uploading.
        /// </summary>
         public string FileName { get; set; }


			 
        /// <summary>
        /// An alternative way to identify the binary file being referenced in the database. If this value is specified, the file already has to be in the database
        /// </summary>
        [DataMember(IsRequired = false)]
         public string BinaryStoreGuid { get; set; }


			
		}
}
