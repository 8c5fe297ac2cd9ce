/*
 * Carries one photo upload as raw bytes with its extension, file name and key-value metadata, plus
 * several identifiers marked as not required.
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
		/// As a plain int this reads as 0 when no value is set, unlike the nullable IDs below.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int CommentRevisionAttachmentID { get; set; }

		public string Extension { get; set; }

		[DataMember(IsRequired = false)]
		public int? UploadID { get; set; }

		[DataMember(IsRequired = false)]
		public int? AreaFileRevisionID { get; set; }

		public string FileName { get; set; }

		[DataMember(IsRequired = false)]
		public string BinaryStoreGuid { get; set; }
	}
}
