/*
 * Bundles an image upload: key-value metadata, raw bytes, an image type, a file name and an
 * optional binary store GUID, each held as given in its field.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC{
	public class PostLocationImage {
		private List<KeyValueShared> metadata;
		private byte[] data;
		private LocationImageTypeEnum type;
		private string fileName;
		private string binaryStoreGuid;
		public List<KeyValueShared> Metadata {
			get {
				return metadata;
			}
			set {
				metadata = value;
			}
		}
		/// <summary>
		/// The getter returns the stored array itself, so a caller's changes to it show up in this
		/// object.
		/// </summary>
		public byte[] Data {
			get {
				return data;
			}
			set {
				data = value;
			}
		}
		public LocationImageTypeEnum Type {
			get {
				return type;
			}
			set {
				type = value;
			}
		}
		public string FileName {
			get {
				return fileName;
			}
			set {
				fileName = value;
			}
		}
		[DataMember(IsRequired = false)]
		public string BinaryStoreGuid {
			get {
				return binaryStoreGuid;
			}
			set {
				binaryStoreGuid = value;
			}
		}
	}
}
