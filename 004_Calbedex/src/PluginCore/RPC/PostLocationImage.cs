/*
 * Carries one location image: bytes, type, file name, metadata, and a BinaryStoreGuid marked as
 * not required.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class PostLocationImage
	{
		public List<KeyValueShared> Metadata { get; set; }
		public byte[] Data { get; set; }
		public LocationImageTypeEnum Type { get; set; }
		public string FileName { get; set; }
		[DataMember(IsRequired = false)]
		public string BinaryStoreGuid { get; set; }
	}
}
