/*
 * Describes one building model: its IDs, name, external ID, surroundings flag, file details and
 * the fragment for its main upload. Everything is stored without checks or derived values.
 */
using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewBuildingModel
	{
		public int ID
		{
			get
			{
				return this._iD;
			}
			set
			{
				this._iD = value;
			}
		}

		/// <summary>
		/// Holds a building ID alongside this model's own ID; the class does not check the two
		/// against each other.
		/// </summary>
		public int BuildingID
		{
			get
			{
				return this._buildingID;
			}
			set
			{
				this._buildingID = value;
			}
		}

		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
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

		public bool Surroundings
		{
			get
			{
				return this._surroundings;
			}
			set
			{
				this._surroundings = value;
			}
		}

		[DataMember(IsRequired = false)]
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

		/// <summary>
		/// Nullable and not required, so an unset upload time reads as null rather than
		/// DateTime.MinValue, unlike ViewFragment.UploadedDate.
		/// </summary>
		[DataMember(IsRequired = false)]
		public DateTime? UploadedDate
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
		/// Held by reference; null until set.
		/// </summary>
		public ViewFragment MainUpload
		{
			get
			{
				return this._mainUpload;
			}
			set
			{
				this._mainUpload = value;
			}
		}

		/// <summary>
		/// Not required; if unset, it holds the enum's zero value.
		/// </summary>
		[DataMember(IsRequired = false)]
		public FileTypeEnum FileType
		{
			get
			{
				return this._fileType;
			}
			set
			{
				this._fileType = value;
			}
		}

		private int _iD;

		private int _buildingID;

		private string _name;

		private string _externalID;

		private bool _surroundings;

		private string _fileName;

		private DateTime? _uploadedDate;

		private ViewFragment _mainUpload;

		private FileTypeEnum _fileType;
	}
}
