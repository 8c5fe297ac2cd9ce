/*
 * Carries one building model's record: its own ID, the building it belongs to, a name and external
 * ID, a surroundings flag, file details and a ViewFragment describing its main upload. Every
 * property stores and returns its value as given, with no validation.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewBuildingModel
	{
		private int id;

		private int buildingId;

		private string name;

		private string externalId;

		private bool surroundings;

		private string fileName;

		private DateTime? uploadedDate;

		private ViewFragment mainUpload;

		private FileTypeEnum fileType;

		public int ID
		{
			get
			{
				return this.id;
			}
			set
			{
				id = value;
			}
		}

		public int BuildingID
		{
			get
			{
				return this.buildingId;
			}
			set
			{
				buildingId = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				name = value;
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

		public bool Surroundings
		{
			get
			{
				return this.surroundings;
			}
			set
			{
				surroundings = value;
			}
		}

		[DataMember(IsRequired = false)]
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

		/// <summary>
		/// Nullable, so an unset upload date reads as null, unlike ViewFragment.UploadedDate, which
		/// falls back to DateTime.MinValue.
		/// </summary>
		[DataMember(IsRequired = false)]
		public DateTime? UploadedDate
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

		/// <summary>
		/// Stores the reference it is given, so changes made through it also show in that same
		/// fragment wherever else it is held.
		/// </summary>
		public ViewFragment MainUpload
		{
			get
			{
				return this.mainUpload;
			}
			set
			{
				mainUpload = value;
			}
		}

		[DataMember(IsRequired = false)]
		public FileTypeEnum FileType
		{
			get
			{
				return this.fileType;
			}
			set
			{
				fileType = value;
			}
		}
	}
}
