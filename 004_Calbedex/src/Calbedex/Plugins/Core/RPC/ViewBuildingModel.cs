/*
 * Carries one building model's data as a plain data object: each property reads and writes its own
 * private field with no checks or conversion. Unset fields keep type defaults: 0 for the ints,
 * false for Surroundings, null for the strings, UploadedDate and MainUpload, and the enum's zero
 * value for FileType.
 */
using System;




using System.Runtime.Serialization;


namespace Calbedex.Plugins.Core.RPC
{
	public class ViewBuildingModel
	{
		private int _ID;

		private int _BuildingID;

		private string _Name;

		private string _ExternalID;

		private bool _Surroundings;

        private string _FileName;

        private DateTime? _UploadedDate;

		/// <summary>
		/// Stores the reference as given, so later changes to that ViewFragment object show through
		/// this property.
		/// </summary>
		private ViewFragment _MainUpload;

        private FileTypeEnum _FileType;

		public int ID
		{
			get
			{
				return this._ID;
            }
			set
			{
				this._ID = value;
			}
		}

		public int BuildingID
		{
			get
			{
				return this._BuildingID;
            }
			set
			{
				this._BuildingID = value;
			}
		}

		public string Name
		{
			get
			{
				return this._Name;
            }
			set
			{
				this._Name = value;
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

		public bool Surroundings
		{
			get
			{
				return this._Surroundings;
            }
			set
			{
				this._Surroundings = value;
			}
		}

		/// <summary>
		/// IsRequired = false lets data-contract deserialization accept input that lacks this
		/// member; only FileName, UploadedDate and FileType carry the attribute.
		/// </summary>
		[DataMember(IsRequired = false)]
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

		[DataMember(IsRequired = false)]
		public DateTime? UploadedDate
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

		public ViewFragment MainUpload
		{
			get
			{
				return this._MainUpload;
            }
			set
			{
				this._MainUpload = value;
			}
		}

		[DataMember(IsRequired = false)]
		public FileTypeEnum FileType
		{
			get
			{
				return this._FileType;
            }
			set
			{
				this._FileType = value;
			}
		}
	}
}
