/*
 * Describes one uploaded fragment: file and package paths, external IDs for itself and its
 * drawing, geometry selection, bounding volume, sheet name, upload time and a main-file flag.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewFragment
	{
		public string FileName
		{
			get
			{
				return this._fileName;
			}
			set
			{
				this._fileName = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return this._externalID;
			}
			set
			{
				this._externalID = value;
			}
		}

		/// <summary>
		/// Kept as an opaque string; the class does not parse it.
		/// </summary>
		public string GeometrySelection
		{
			get
			{
				return this._geometrySelection;
			}
			set
			{
				this._geometrySelection = value;
			}
		}

		/// <summary>
		/// Also an unparsed string.
		/// </summary>
		public string BoundingVolume
		{
			get
			{
				return this._boundingVolume;
			}
			set
			{
				this._boundingVolume = value;
			}
		}

		/// <summary>
		/// Not nullable, so an unset value reads as DateTime.MinValue; code cannot use null to tell
		/// an unset date from a real one.
		/// </summary>
		public DateTime UploadedDate
		{
			get
			{
				return this._uploadedDate;
			}
			set
			{
				this._uploadedDate = value;
			}
		}

		/// <summary>
		/// Nothing here ensures that only one fragment is marked as main;
		/// ViewBuildingModel.MainUpload names one separately.
		/// </summary>
		public bool IsMainFile
		{
			get
			{
				return this._isMainFile;
			}
			set
			{
				this._isMainFile = value;
			}
		}

		public string PackagePath
		{
			get
			{
				return this._packagePath;
			}
			set
			{
				this._packagePath = value;
			}
		}

		public string SheetName
		{
			get
			{
				return this._sheetName;
			}
			set
			{
				this._sheetName = value;
			}
		}

		public string DrawingExternalID
		{
			get
			{
				return this._drawingExternalID;
			}
			set
			{
				this._drawingExternalID = value;
			}
		}

		private string _fileName;

		private string _externalID;

		private string _geometrySelection;

		private string _boundingVolume;

		private DateTime _uploadedDate;

		private bool _isMainFile;

		private string _packagePath;

		private string _sheetName;

		private string _drawingExternalID;
	}
}
