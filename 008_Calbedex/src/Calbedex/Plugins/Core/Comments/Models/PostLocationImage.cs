/*
 * Snapshot image record holding raw bytes, image type, file name, binary store key and key/value
 * metadata. Every member starts unset.
 */
using Calbedex.Plugins.Core.Client.Shared.Enums;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
	using System.Collections.Generic;

	public class PostLocationImage
	{
		public List<KeyValueStringString> Metadata { get; set; }

		public byte[] Data { get; set; }

		public ImageType Type { get; set; }

		public string FileName { get; set; }

		public string BinaryStoreGuid { get; set; }
	}
}
