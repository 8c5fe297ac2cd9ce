/*
 * Bundles what an upload view is given: column definitions, folders, files, package upload items
 * and two flags. Each property passes straight through to its private field. The Columns property
 * reads and writes the field named fileColumns.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCADUploadData
	{
		private List<BoxCADColumn> fileColumns;

		private List<BoxCADFolder> folders;

		private List<BoxCADFile> files;

		private bool showStatusColumn;

		private List<BoxCADPackageUploadItem> packageUploadItems;

		private bool packageRequired;

		public List<BoxCADColumn> Columns
		{
			get
			{
				return fileColumns;
			}
			set
			{
				fileColumns = value;
			}
		}

		public List<BoxCADFolder> Folders
		{
			get
			{
				return folders;
			}
			set
			{
				folders = value;
			}
		}

		public List<BoxCADFile> Files
		{
			get
			{
				return files;
			}
			set
			{
				files = value;
			}
		}

		[DataMember(IsRequired = false)]
		public bool ShowStatusColumn
		{
			get
			{
				return showStatusColumn;
			}
			set
			{
				showStatusColumn = value;
			}
		}

		/// <summary>
		/// ShowStatusColumn, PackageUploadItems and PackageRequired are declared optional for
		/// serialization, so a payload may leave them out. A missing list then stays null and a
		/// missing flag reads false.
		/// </summary>
		[DataMember(IsRequired = false)]
		public List<BoxCADPackageUploadItem> PackageUploadItems
		{
			get
			{
				return packageUploadItems;
			}
			set
			{
				packageUploadItems = value;
			}
		}

		[DataMember(IsRequired = false)]
		public bool PackageRequired
		{
			get
			{
				return packageRequired;
			}
			set
			{
				packageRequired = value;
			}
		}
	}
}
