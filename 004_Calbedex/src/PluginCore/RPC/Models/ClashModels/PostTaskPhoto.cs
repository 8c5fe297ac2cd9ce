/*
 * Carries one photo's bytes, extension, file name, metadata and optional upload and revision
 * identifiers.
 */
using System.Collections.Generic;

namespace PluginCore.RPC.Models.ClashModels
{
	public class PostTaskPhoto
	{
		public List<KeyValueShared> Metadata;
		public byte[] Data;
		public string Extension;
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public int? UploadID;
		/// <summary>
		/// The only property here; as a non-nullable int it defaults to 0.
		/// </summary>
		public int CommentRevisionAttachmentID { get; set; }
		public int? AreaFileRevisionID;
		public string FileName;
		[System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
		public string BinaryStoreGuid;
	}
}
