/*
 * Carries the metadata for one uploaded file: its name, a list of ID-string property pairs, a PDF
 * file path, and nullable IDs for master, area file, folder, status code, upload log and selected
 * package. The nullable long IDs let a caller leave a link unset instead of sending 0. All members
 * are field-backed properties with no validation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxUploadMetaData
	{
		private string filename;

		private long? masterID;

		private long? areaFileID;

		private long? folderID;

		private List<KeyValueRPC_IDString> properties;

		private long? statusCodeID;

		private string dbePdfFilePath;

		private long? uploadLogID;

		private long? selectedPackageID;

		public string Filename
		{
			get
			{
				return filename;
			}
			set
			{
				filename = value;
			}
		}

		public long? MasterID
		{
			get
			{
				return masterID;
			}
			set
			{
				masterID = value;
			}
		}

		/// <summary>
		/// AreaFileID, StatusCodeID, DbePdfFilePath, UploadLogID and SelectedPackageID are declared
		/// optional for serialization. Filename, MasterID, FolderID and Properties carry no
		/// DataMember attribute.
		/// </summary>
		[DataMember(IsRequired = false)]
		public long? AreaFileID
		{
			get
			{
				return areaFileID;
			}
			set
			{
				areaFileID = value;
			}
		}

		public long? FolderID
		{
			get
			{
				return folderID;
			}
			set
			{
				folderID = value;
			}
		}

		public List<KeyValueRPC_IDString> Properties
		{
			get
			{
				return properties;
			}
			set
			{
				properties = value;
			}
		}

		[DataMember(IsRequired = false)]
		public long? StatusCodeID
		{
			get
			{
				return statusCodeID;
			}
			set
			{
				statusCodeID = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string DbePdfFilePath
		{
			get
			{
				return dbePdfFilePath;
			}
			set
			{
				dbePdfFilePath = value;
			}
		}

		[DataMember(IsRequired = false)]
		public long? UploadLogID
		{
			get
			{
				return uploadLogID;
			}
			set
			{
				uploadLogID = value;
			}
		}

		[DataMember(IsRequired = false)]
		public long? SelectedPackageID
		{
			get
			{
				return selectedPackageID;
			}
			set
			{
				selectedPackageID = value;
			}
		}
	}
}
