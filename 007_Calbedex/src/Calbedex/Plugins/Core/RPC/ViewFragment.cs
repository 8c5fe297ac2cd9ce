/*
 * Describes one fragment record: file name, external ID, geometry selection and bounding volume as
 * strings, upload time, a main-file flag, package path, sheet name and drawing external ID. All
 * properties store and return their fields unchanged, and nothing parses the string fields or
 * checks them against each other. ViewBuildingModel.MainUpload holds an instance of this type.
 */
using System;


namespace Calbedex.Plugins.Core.RPC
{
    public class ViewFragment
    {
        private string __FileName;
        private string __ExternalID;
        /// <summary>
        /// GeometrySelection and BoundingVolume are kept as opaque strings; their format is decided
        /// by the code that writes and reads them.
        /// </summary>
        private string __GeometrySelection;
        private string __BoundingVolume;
        /// <summary>
        /// Not nullable, so an unset value is DateTime.MinValue; code that needs to detect a
        /// missing upload time must compare against that rather than against null.
        /// </summary>
        private global::System.DateTime __UploadedDate;
        /// <summary>
        /// Defaults to false, and nothing in this class limits how many fragments carry true.
        /// </summary>
        private bool __IsMainFile;
        private string __PackagePath;
        private string __SheetName;
        private string __DrawingExternalID;

        public string FileName
        {
            get
            {
                return this.__FileName;
            }
            set
            {
                this.__FileName = value;
            }
        }

        public string ExternalID
        {
            get
            {
                return this.__ExternalID;
            }
            set
            {
                this.__ExternalID = value;
            }
        }

        public string GeometrySelection
        {
            get
            {
                return this.__GeometrySelection;
            }
            set
            {
                this.__GeometrySelection = value;
            }
        }

        public string BoundingVolume
        {
            get
            {
                return this.__BoundingVolume;
            }
            set
            {
                this.__BoundingVolume = value;
            }
        }

        public global::System.DateTime UploadedDate
        {
            get
            {
                return this.__UploadedDate;
            }
            set
            {
                this.__UploadedDate = value;
            }
        }

        public bool IsMainFile
        {
            get
            {
                return this.__IsMainFile;
            }
            set
            {
                this.__IsMainFile = value;
            }
        }

        public string PackagePath
        {
            get
            {
                return this.__PackagePath;
            }
            set
            {
                this.__PackagePath = value;
            }
        }

        public string SheetName
        {
            get
            {
                return this.__SheetName;
            }
            set
            {
                this.__SheetName = value;
            }
        }

        public string DrawingExternalID
        {
            get
            {
                return this.__DrawingExternalID;
            }
            set
            {
                this.__DrawingExternalID = value;
            }
        }
    }
}
