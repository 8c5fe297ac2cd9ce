/*
 * Describes one fragment record through strings for its file name, external IDs, geometry
 * selection, bounding volume, package path and sheet name, plus an upload time and a main-file
 * flag. Every member is a plain property, and strings such as GeometrySelection and BoundingVolume
 * are held as given, with no parsing here.
 */
namespace PluginCore.RPC {
    
    
    public class ViewFragment {
        
        private string fileNameField;
        
        private string externalIDField;
        
        private string geometrySelectionField;
        
        private string boundingVolumeField;
        
        /// <summary>
        /// Unlike ViewBuildingModel.UploadedDate, this is a non-nullable DateTime, so an unset
        /// value reads as DateTime.MinValue and cannot be told apart from an absent one by a null
        /// check.
        /// </summary>
        private System.DateTime uploadedDateField;
        
        /// <summary>
        /// Defaults to false, so a fragment counts as not the main file unless a caller sets it.
        /// </summary>
        private bool isMainFileField;
        
        private string packagePathField;
        
        private string sheetNameField;
        
        /// <summary>
        /// DrawingExternalID is a separate string from ExternalID; the two are stored
        /// independently, and nothing here checks that either one matches an
        /// UploadResultDrawingInfo.ExternalID.
        /// </summary>
        private string drawingExternalIDField;
        
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        public string ExternalID {
            get {
                return this.externalIDField;
            }
            set {
                this.externalIDField = value;
            }
        }
        
        public string GeometrySelection {
            get {
                return this.geometrySelectionField;
            }
            set {
                this.geometrySelectionField = value;
            }
        }
        
        public string BoundingVolume {
            get {
                return this.boundingVolumeField;
            }
            set {
                this.boundingVolumeField = value;
            }
        }
        
        public System.DateTime UploadedDate {
            get {
                return this.uploadedDateField;
            }
            set {
                this.uploadedDateField = value;
            }
        }
        
        public bool IsMainFile {
            get {
                return this.isMainFileField;
            }
            set {
                this.isMainFileField = value;
            }
        }
        
        public string PackagePath {
            get {
                return this.packagePathField;
            }
            set {
                this.packagePathField = value;
            }
        }
        
        public string SheetName {
            get {
                return this.sheetNameField;
            }
            set {
                this.sheetNameField = value;
            }
        }
        
        public string DrawingExternalID {
            get {
                return this.drawingExternalIDField;
            }
            set {
                this.drawingExternalIDField = value;
            }
        }
    }
}
