/*
 * Describes one uploaded file fragment as a plain data object: every property is a direct get/set
 * over a private field, with no validation. The values are independent, and nothing ties
 * IsMainFile, PackagePath, SheetName or DrawingExternalID to one another. Strings default to null.
 */
using System;





namespace Calbedex.Plugins.Core.RPC
{
	public class ViewFragment
	{
		private string _FileName;

		private string _ExternalID;

		private string _GeometrySelection;

		private string _BoundingVolume;

		/// <summary>
		/// Non-nullable, so a fragment whose date was never set reads DateTime.MinValue, not null;
		/// ViewBuildingModel.UploadedDate, by contrast, is nullable.
		/// </summary>
		private DateTime _UploadedDate;

		/// <summary>
		/// Defaults to false; this class does not check that only one fragment is marked as the
		/// main file.
		/// </summary>
		private bool _IsMainFile;

		private string _PackagePath;

		private string _SheetName;

		private string _DrawingExternalID;

		public string FileName
		{
			get
			{
				return this._FileName;
            }
			set
			{
				this._FileName = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return this._ExternalID;
            }
			set
			{
				this._ExternalID = value;
			}
		}

		public string GeometrySelection
		{
			get
			{
				return this._GeometrySelection;
            }
			set
			{
				this._GeometrySelection = value;
			}
		}

		public string BoundingVolume
		{
			get
			{
				return this._BoundingVolume;
            }
			set
			{
				this._BoundingVolume = value;
			}
		}

		public DateTime UploadedDate
		{
			get
			{
				return this._UploadedDate;
            }
			set
			{
				this._UploadedDate = value;
			}
		}

		public bool IsMainFile
		{
			get
			{
				return this._IsMainFile;
            }
			set
			{
				this._IsMainFile = value;
			}
		}

		public string PackagePath
		{
			get
			{
				return this._PackagePath;
            }
			set
			{
				this._PackagePath = value;
			}
		}

		public string SheetName
		{
			get
			{
				return this._SheetName;
            }
			set
			{
				this._SheetName = value;
			}
		}

		public string DrawingExternalID
		{
			get
			{
				return this._DrawingExternalID;
            }
			set
			{
				this._DrawingExternalID = value;
			}
		}
	}
}
