/*
 * Carries the details sent with an uploaded file: its name, the master, area-file and folder IDs
 * it relates to, and key/value properties. It also holds an optional status code, PDF file path,
 * upload log ID and package ID.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxUploadMetaData
	{
		public string Filename { get; set; }

		public int? MasterID { get; set; }

		[DataMember(IsRequired = false)]
		public int? AreaFileID { get; set; }

		public int? FolderID { get; set; }

		public List<KeyValueRPC_IDString> Properties { get; set; }

		[DataMember(IsRequired = false)]
		public int? StatusCodeID { get; set; }

		[DataMember(IsRequired = false)]
		public string DbePdfFilePath { get; set; }

		[DataMember(IsRequired = false)]
		public int? UploadLogID { get; set; }

		[DataMember(IsRequired = false)]
		public int? SelectedPackageID { get; set; }
	}
}
