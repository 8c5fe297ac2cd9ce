using System;
using System.Runtime.Serialization;


namespace PluginCore.RPC
{
		/// <summary>
		/// A file held remotely and described to the service. It can point at an earlier upload
		/// through UploadID, and PropertyDescriptionFieldID links it to a property field when it is
		/// set. Both IDs are nullable, so null means no link.
		/// </summary>
		public class RemoteDescriptionFile
		{

         public string FileName { get; set; }


         public string FileUrl { get; set; }


         public string RelativeFileUrl { get; set; }


        /// <summary>
        /// The previously uploaded file to use as a basis for the remote file cache.
        /// </summary>
         public Nullable<int> UploadID { get; set; }


        /// <summary>
        /// Amazon S3 file ID
        /// </summary>
         public string S3FileID { get; set; }


        /// <summary>
        /// The URL for the thumbnail of the file
        /// </summary>
         public string ThumbnailUrl { get; set; }


        /// <summary>
        /// The ID of the PropertyDescriptionField to associate this remote file with.
        /// </summary>
        [DataMember(IsRequired = false)]
         public Nullable<int> PropertyDescriptionFieldID { get; set; }

			
		}
}
