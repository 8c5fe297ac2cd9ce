/*
 * Points to a remotely stored file by name, absolute URL, relative URL, thumbnail URL, upload id
 * and S3 file id, with an optional link to a property description field.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class RemoteDescriptionFile
	{
		private string fileName;

		private string fileUrl;

		private string relativeFileUrl;

		/// <summary>
		/// The id is nullable, so a file with no upload reads as null instead of 0. The same holds
		/// for PropertyDescriptionFieldID.
		/// </summary>
		private int? uploadId;

		private string s3FileId;

		private string thumbnailUrl;

		private int? propertyDescriptionFieldId;

		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}

		public string FileUrl
		{
			get
			{
				return fileUrl;
			}
			set
			{
				fileUrl = value;
			}
		}

		public string RelativeFileUrl
		{
			get
			{
				return relativeFileUrl;
			}
			set
			{
				relativeFileUrl = value;
			}
		}

		public int? UploadID
		{
			get
			{
				return uploadId;
			}
			set
			{
				uploadId = value;
			}
		}

		public string S3FileID
		{
			get
			{
				return s3FileId;
			}
			set
			{
				s3FileId = value;
			}
		}

		public string ThumbnailUrl
		{
			get
			{
				return thumbnailUrl;
			}
			set
			{
				thumbnailUrl = value;
			}
		}

		/// <summary>
		/// This is the only member in the class declared optional for data-contract serialization.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int? PropertyDescriptionFieldID
		{
			get
			{
				return propertyDescriptionFieldId;
			}
			set
			{
				propertyDescriptionFieldId = value;
			}
		}
	}
}
