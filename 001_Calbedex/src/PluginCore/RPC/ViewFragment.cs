/*
 * Describes one uploaded file fragment with string fields for its file name, its own external ID
 * and a drawing's external ID, geometry selection, bounding volume, package path and sheet name,
 * plus an upload time and a main-file flag. ViewBuildingModel.MainUpload holds one of these.
 */
using System;

namespace PluginCore.RPC
{
    public class ViewFragment
    {
        private string fileName;
        private string externalId;
        /// <summary>
        /// Kept as an opaque string; no format is parsed or checked here.
        /// </summary>
        private string geometrySelection;
        private string boundingVolume;
        /// <summary>
        /// Not nullable, so a fragment whose date was never set reports default(DateTime), year 1
        /// at midnight, rather than null.
        /// </summary>
        private DateTime uploadedDate;
        private bool isMainFile;
        private string packagePath;
        private string sheetName;
        /// <summary>
        /// Kept apart from externalId, so a fragment can carry both its own ID and a drawing's.
        /// </summary>
        private string drawingExternalId;

        public string FileName
        {
            get => this.fileName;
            set => this.fileName = value;
        }

        public string ExternalID
        {
            get => this.externalId;
            set => this.externalId = value;
        }

        public string GeometrySelection
        {
            get => this.geometrySelection;
            set => this.geometrySelection = value;
        }

        public string BoundingVolume
        {
            get => this.boundingVolume;
            set => this.boundingVolume = value;
        }

        public DateTime UploadedDate
        {
            get => this.uploadedDate;
            set => this.uploadedDate = value;
        }

        public bool IsMainFile
        {
            get => this.isMainFile;
            set => this.isMainFile = value;
        }

        public string PackagePath
        {
            get => this.packagePath;
            set => this.packagePath = value;
        }

        public string SheetName
        {
            get => this.sheetName;
            set => this.sheetName = value;
        }

        public string DrawingExternalID
        {
            get => this.drawingExternalId;
            set => this.drawingExternalId = value;
        }
    }
}
