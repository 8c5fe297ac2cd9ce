/*
 * Describes one uploaded file piece: its file name, external ID, geometry selection and bounding
 * volume strings, upload time, a main-file flag, package path, and the sheet and drawing it
 * relates to. Properties hold values as given, and string members default to null.
 */
using System;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewFragment
	{
		private string fileName;

		private string externalId;

		private string geometrySelection;

		private string boundingVolume;

		/// <summary>
		/// Not nullable, so a fragment whose date was never set reports DateTime.MinValue instead
		/// of null.
		/// </summary>
		private DateTime uploadedDate;

		/// <summary>
		/// Defaults to false, and nothing here ensures that only one fragment in a set has it true.
		/// </summary>
		private bool isMainFile;

		private string packagePath;

		private string sheetName;

		private string drawingExternalId;

		public string FileName
		{
			get
			{
				return this.fileName;
			}
			set
			{
				fileName = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return this.externalId;
			}
			set
			{
				externalId = value;
			}
		}

		public string GeometrySelection
		{
			get
			{
				return this.geometrySelection;
			}
			set
			{
				geometrySelection = value;
			}
		}

		public string BoundingVolume
		{
			get
			{
				return this.boundingVolume;
			}
			set
			{
				boundingVolume = value;
			}
		}

		public DateTime UploadedDate
		{
			get
			{
				return this.uploadedDate;
			}
			set
			{
				uploadedDate = value;
			}
		}

		public bool IsMainFile
		{
			get
			{
				return this.isMainFile;
			}
			set
			{
				isMainFile = value;
			}
		}

		public string PackagePath
		{
			get
			{
				return this.packagePath;
			}
			set
			{
				packagePath = value;
			}
		}

		public string SheetName
		{
			get
			{
				return this.sheetName;
			}
			set
			{
				sheetName = value;
			}
		}

		public string DrawingExternalID
		{
			get
			{
				return this.drawingExternalId;
			}
			set
			{
				drawingExternalId = value;
			}
		}
	}
}
