using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Data model of the building.
    /// </summary>
    public class ViewBuildingModel
    {
        private int _id;

        private int _buildingID;

        private string _name;

        private string _externalID;

        /// <summary>
        /// Show level above and below
        /// </summary>
        bool _hasSurroundings=false;

        /// <summary>
        /// This is a camouflaged ViewFile for the Navisworks plugin, it really only
        /// requires a file name. This is the main file of which the building model is
        /// built. 
        /// </summary>
        private string _fileName;

        /// <summary>
        /// The date of the upload of building model
        /// </summary>
        private DateTime? _uploadedDate;

        /// <summary>
        /// The main file uploaded where all the fragments bumble around
        /// </summary>
        private ViewFragment _mainUpload=null;

        /// <summary>
        /// The type of the file
        /// </summary>
		private FileTypeEnum _fileType=FileTypeEnum.NONE;
				

        /// <summary>
        /// Reads as 0 until set. Nothing here treats 0 specially, so a caller cannot tell an unset
        /// id from a real 0.
        /// </summary>
        public int ID
        {
            set { this._id = value; }
            get { return this._id; }
        }
        
        /// <summary>
        /// Same name as ViewBuilding.BuildingID. Nothing here keeps the two consistent.
        /// </summary>
        public int BuildingID
        {
            set { this._buildingID = value; }
            get { return this._buildingID; }
        }

        public string Name
        {
            set { this._name = value; }
            get { return this._name; }
        }

        public string ExternalID
        {
            set { this._externalID = value; }
            get { return this._externalID; }
        }

        /// <summary>
        /// Show level above and below
        /// </summary>
        public bool Surroundings
        {
            set { this._hasSurroundings = value; }
            get { return this._hasSurroundings; }
        }

        /// <summary>
        /// Optional, so this can be null even when MainUpload carries a FileName of its own.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string FileName
        {
            set { this._fileName = value; }
            get { return this._fileName; }
        }

        /// <summary>
        /// The date of the upload of building model
        /// </summary>
        [DataMember(IsRequired = false)]
        public DateTime? UploadedDate
        {
            // Nullable, so a model without an upload carries no date instead of DateTime.MinValue.
            set { this._uploadedDate = value; }
            get { return this._uploadedDate; }
        }


        /// <summary>
        /// The main file uploaded where all the fragments bumble around
        /// </summary>
        public ViewFragment MainUpload
        {
            // Null until assigned. Code reading the main fragment has to allow for a model without
            // one.
            set { this._mainUpload = value; }
            get { return this._mainUpload; }
        }


        /// <summary>
        /// The type of the file
        /// </summary>
        [DataMember(IsRequired = false)]
		public FileTypeEnum FileType
        {
            // The field initializer sets FileTypeEnum.NONE, so a model built through this
            // constructor never starts with another type.
            set { this._fileType = value; }
            get { return this._fileType; }
        }


    }
}
