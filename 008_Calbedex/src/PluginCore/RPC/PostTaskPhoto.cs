/*
 * Carries one photo as raw bytes with its file name, extension and key/value metadata, plus ids
 * that link it to a comment attachment, an upload, an area file revision and a binary store entry.
 * Every member is a plain field behind a get/set property with no checks, so nulls and zero ids
 * pass through unchanged.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class PostTaskPhoto
	{
		private List<KeyValueShared> metadata;

		private byte[] data;

		private int commentRevisionAttachmentId;

		private string extension;

		private int? uploadId;

		private int? areaFileRevisionId;

		private string fileName;

		private string binaryStoreGuid;

		public List<KeyValueShared> Metadata
		{
			get
			{
				return metadata;
			}
			set
			{
				metadata = value;
			}
		}

		public byte[] Data
		{
			get
			{
				return data;
			}
			set
			{
				data = value;
			}
		}

		/// <summary>
		/// This id is a non-nullable int, so it reads as 0 when never set, unlike the nullable
		/// UploadID and AreaFileRevisionID.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int CommentRevisionAttachmentID
		{
			get
			{
				return commentRevisionAttachmentId;
			}
			set
			{
				commentRevisionAttachmentId = value;
			}
		}

		public string Extension
		{
			get
			{
				return extension;
			}
			set
			{
				extension = value;
			}
		}

		[DataMember(IsRequired = false)]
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

		[DataMember(IsRequired = false)]
		public int? AreaFileRevisionID
		{
			get
			{
				return areaFileRevisionId;
			}
			set
			{
				areaFileRevisionId = value;
			}
		}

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

		[DataMember(IsRequired = false)]
		public string BinaryStoreGuid
		{
			get
			{
				return binaryStoreGuid;
			}
			set
			{
				binaryStoreGuid = value;
			}
		}
	}
}
