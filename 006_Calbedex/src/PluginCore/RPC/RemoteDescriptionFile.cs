/*
 * Points to a remotely stored file through absolute, relative and thumbnail URLs, with optional
 * upload and description-field identifiers.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class RemoteDescriptionFile
	{
		public string FileName { get; set; }

		public string FileUrl { get; set; }

		public string RelativeFileUrl { get; set; }

		public int? UploadID { get; set; }

		public string S3FileID { get; set; }

		public string ThumbnailUrl { get; set; }

		[DataMember(IsRequired = false)]
		public int? PropertyDescriptionFieldID { get; set; }
	}
}
