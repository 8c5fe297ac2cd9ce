/*
 * Holds an image's raw bytes together with its format, file name, store key and string metadata
 * pairs.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models
{
	public class PostLocationImage
	{
		public List<KeyValueStringString> Metadata { get; set; }

		public byte[] Data { get; set; }

		public ImageFormat2 Type { get; set; }

		public string FileName { get; set; }

		public string BinaryStoreGuid { get; set; }
	}
}
