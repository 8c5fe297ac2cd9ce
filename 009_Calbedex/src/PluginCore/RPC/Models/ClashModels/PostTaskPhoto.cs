/*
 * Holds one photo attachment: raw bytes, extension, file name, metadata pairs and nullable upload
 * and revision IDs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC.Models.ClashModels
{
	public class PostTaskPhoto
	{
		public int CommentRevisionAttachmentID { get; set; }

		/// <summary>
		/// Metadata has no initializer and stays null until set.
		/// </summary>
		public List<KeyValueShared> Metadata;

		public byte[] Data;

		public string Extension;

		[DataMember(IsRequired = false)]
		public int? UploadID;

		public int? AreaFileRevisionID;

		public string FileName;

		[DataMember(IsRequired = false)]
		public string BinaryStoreGuid;
	}
}
