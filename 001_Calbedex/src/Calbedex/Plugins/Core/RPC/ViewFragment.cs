using System;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// One uploaded file of a building model. The main file is marked by IsMainFile and can also be
    /// held as ViewBuildingModel.MainUpload.
    /// </summary>
    public class ViewFragment
    {
        private string _fileName;

        private string _externalID;

        private string _geometrySelection;

        /// <summary>
        /// Bounding box in World coordinates
        /// </summary>
        private string _boundingVolume;

        /// <summary>
        /// Not nullable, unlike ViewBuildingModel.UploadedDate, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _uploadedDate;

        /// <summary>
        /// Indicates if this is a main file
        /// </summary>
        private bool _isMainFile;

        /// <summary>
        /// Local path to file
        /// </summary>
        private string _packagePath;

        /// <summary>
        /// The name of the sheet
        /// </summary>
        private string _sheetName;

        /// <summary>
        /// The external ID of the sheet
        /// </summary>
        private string _drawingExternalID;
        
        public string FileName
        {
            set { this._fileName = value; }
            get { return this._fileName; }
        }

        public string ExternalID
        {
            set { this._externalID = value; }
            get { return this._externalID; }
        }

        /// <summary>
        /// Free-form string. Its content is neither parsed nor checked here.
        /// </summary>
        public string GeometrySelection
        {
            set { this._geometrySelection = value; }
            get { return this._geometrySelection; }
        }


        /// <summary>
        /// Kept as a string. Its format is up to whoever writes and reads it.
        /// </summary>
        public string BoundingVolume
        {
            set { this._boundingVolume = value; }
            get { return this._boundingVolume; }
        }

        public DateTime UploadedDate
        {
            set { this._uploadedDate = value; }
            get { return this._uploadedDate; }
        }
     
        /// <summary>
        /// Local path to file
        /// </summary>
        public string PackagePath
        {
            set { this._packagePath = value; }
            get { return this._packagePath; }
        }


		/// <summary>
		/// Plain flag. Nothing here keeps it in step with ViewBuildingModel.MainUpload or limits it
		/// to one fragment.
		/// </summary>
		public bool IsMainFile
		{
			set { _isMainFile = value; }
			get { return _isMainFile; }
		}
		
		/// <summary>
        /// The name of the sheet
        /// </summary>
		public string SheetName
		{
			set { _sheetName = value; }
			get { return _sheetName; }
		}
		
		/// <summary>
		/// The external ID of the sheet
		/// </summary>
		public string DrawingExternalID
		{
			set { _drawingExternalID = value; }
			get { return _drawingExternalID; }
		}
    }
}
