/*
 * Describes one file within an upload: its file name, external IDs, geometry selection and
 * bounding volume strings, upload date, package path, sheet name and a main-file flag. Every value
 * is a plain settable property, and the geometry selection and bounding volume strings are stored
 * exactly as given, never parsed or checked here.
 */
using System;

namespace PluginCore.RPC
{
    public class ViewFragment
    {
        private string _FileName;
        private string _ExternalID;
        private string _GeometrySelection;
        private string _BoundingVolume;
        /// <summary>
        /// A non-nullable DateTime, unlike ViewBuildingModel.UploadedDate, so an unset value reads
        /// as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _UploadedDate;
        private bool _IsMainFile;
        private string _PackagePath;
        private string _SheetName;
        private string _DrawingExternalID;
        public string FileName { get { return _FileName; } set { _FileName = value; } }
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }
        public string GeometrySelection { get { return _GeometrySelection; } set { _GeometrySelection = value; } }
        public string BoundingVolume { get { return _BoundingVolume; } set { _BoundingVolume = value; } }
        public DateTime UploadedDate { get { return _UploadedDate; } set { _UploadedDate = value; } }
        public bool IsMainFile { get { return _IsMainFile; } set { _IsMainFile = value; } }
        public string PackagePath { get { return _PackagePath; } set { _PackagePath = value; } }
        public string SheetName { get { return _SheetName; } set { _SheetName = value; } }
        public string DrawingExternalID { get { return _DrawingExternalID; } set { _DrawingExternalID = value; } }
    }
}
