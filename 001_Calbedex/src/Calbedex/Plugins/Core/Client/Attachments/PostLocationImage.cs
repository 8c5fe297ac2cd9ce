/*
 * Holds one image as plain settable properties: raw bytes, a type value, a file name, a store
 * identifier string and key/value metadata, with no checks or defaults beyond the language's.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Enums;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Attachments
{
	public class PostLocationImage
	{
		private List<KeyValueStringString> metadata;
		/// <summary>
		/// The setter keeps the caller's array reference, so later writes to that array show here
		/// too.
		/// </summary>
		private byte[] data;
		private PostLocationImage_Type type;
		private string fileName;
		private string binaryStoreGuid;

		public List<KeyValueStringString> Metadata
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

		public PostLocationImage_Type Type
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
