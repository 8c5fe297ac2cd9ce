/*
 * Carries one location image: its bytes, image type, file name, metadata entries and an optional
 * binary store GUID, all through properties that check nothing.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class PostLocationImage
	{
		private List<KeyValueShared> metadata;

		/// <summary>
		/// Data returns the stored array itself, so editing that array changes this object's image.
		/// </summary>
		private byte[] data;

		private LocationImageTypeEnum type;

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

		public LocationImageTypeEnum Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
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

		/// <summary>
		/// IsRequired = false marks the GUID as optional when deserialized; it stays null if
		/// absent.
		/// </summary>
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
