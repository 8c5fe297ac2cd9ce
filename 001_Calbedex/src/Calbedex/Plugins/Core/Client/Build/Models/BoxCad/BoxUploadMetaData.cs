/*
 * Gathers the values for one upload as settable properties: a file name, a PDF path, a list of
 * id/string properties and several optional long ids. Being internal, it is visible only inside
 * its own assembly.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
	internal class BoxUploadMetaData
	{
		private string filename;
		/// <summary>
		/// Each id is a nullable long, so null means not supplied and stays distinct from zero. All
		/// of them start null.
		/// </summary>
		private System.Nullable<long> masterId;
		private System.Nullable<long> areaFileId;
		private System.Nullable<long> folderId;
		/// <summary>
		/// The list is stored by reference and starts null, so callers must assign one before
		/// adding items.
		/// </summary>
		private List<KeyValueRpc_IdString> properties;
		private System.Nullable<long> statusCodeId;
		private string dbePdfFilePath;
		private System.Nullable<long> uploadLogId;
		private System.Nullable<long> selectedPackageId;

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
				return masterId;
			}
			set
			{
				masterId = value;
			}
		}

		public long? AreaFileID
		{
			get
			{
				return areaFileId;
			}
			set
			{
				areaFileId = value;
			}
		}

		public long? FolderID
		{
			get
			{
				return folderId;
			}
			set
			{
				folderId = value;
			}
		}

		public List<KeyValueRpc_IdString> Properties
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

		public long? StatusCodeID
		{
			get
			{
				return statusCodeId;
			}
			set
			{
				statusCodeId = value;
			}
		}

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

		public long? UploadLogID
		{
			get
			{
				return uploadLogId;
			}
			set
			{
				uploadLogId = value;
			}
		}

		public long? SelectedPackageID
		{
			get
			{
				return selectedPackageId;
			}
			set
			{
				selectedPackageId = value;
			}
		}
	}
}
