/*
 * Carries the data for an upload as plain get/set properties: lists of columns, folders, files and
 * package upload items, plus two bool flags, with no logic or checks.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCADUploadData
    {
		private List<BoxCADColumn> columns;
		private List<BoxCADFolder> folders;
		private List<BoxCADFile> files;
		private bool showStatusColumn;

		/// <summary>
		/// Like the other lists here it has no initializer, so it reads null until assigned; the
		/// setter keeps the caller's list by reference.
		/// </summary>
		private List<BoxCADPackageUploadItem> packageUploadItems;

		private bool packageRequired;

		public List<BoxCADColumn> Columns
		{
			get { return columns; }
			set{ columns = value; }
		}

		public List<BoxCADFolder> Folders
		{
			get { return folders; }
			set { folders = value; }
		}

		public List<BoxCADFile> Files
		{
			get { return files; }
			set { files = value; }
		}

		[DataMember(IsRequired = false)]
		public bool ShowStatusColumn
		{
			get { return showStatusColumn; }
			set { showStatusColumn = value; }
		}

		[DataMember(IsRequired = false)]
		public List<BoxCADPackageUploadItem> PackageUploadItems 
		{
			get { return packageUploadItems; }
			set { packageUploadItems = value; } 
		}

		[DataMember(IsRequired = false)]
		public bool PackageRequired
		{
			get { return packageRequired; }
			set { packageRequired = value; }
		}
	}
}
