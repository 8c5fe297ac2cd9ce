/*
 * Holds a location image as raw bytes with its type, file name, binary-store GUID string and
 * key-value metadata list.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models
{
	public class PostLocationImage
	{
		private List<KeyValueStringString> _metadata;
		private byte[] _data;
		private ImageType _type;
		private string _fileName;
		private string _binaryStoreGuid;

		public List<KeyValueStringString> Metadata
		{
			get { return _metadata; }
			set { _metadata = value; }
		}

		/// <summary>
		/// The setter keeps the given array reference, so later writes to that array show through
		/// Data.
		/// </summary>
		public byte[] Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public ImageType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		public string BinaryStoreGuid
		{
			get { return _binaryStoreGuid; }
			set { _binaryStoreGuid = value; }
		}
	}
}
