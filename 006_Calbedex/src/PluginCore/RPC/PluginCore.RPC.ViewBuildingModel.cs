/*
 * Describes one building model: its own ID, the BuildingID it refers to, name and external ID
 * strings, a Surroundings flag, an optional file name and upload date, and a MainUpload held as a
 * ViewFragment. All members are plain properties with no logic.
 */
namespace PluginCore.RPC {
    
    
    public class ViewBuildingModel {
        
        private int iDField;
        
        private int buildingIDField;
        
        private string nameField;
        
        private string externalIDField;
        
        private bool surroundingsField;
        
        private string fileNameField;

        /// <summary>
        /// Nullable, so a missing upload date reads as null rather than default(DateTime); check
        /// HasValue before reading .Value, which throws InvalidOperationException when there is no
        /// value.
        /// </summary>
        private System.Nullable<System.DateTime> uploadedDateField;
        
        /// <summary>
        /// Refers to a ViewFragment, which has its own IsMainFile flag; nothing here requires that
        /// flag to be true, and MainUpload is null until it is assigned.
        /// </summary>
        private PluginCore.RPC.ViewFragment mainUploadField;
        
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        public int BuildingID {
            get {
                return this.buildingIDField;
            }
            set {
                this.buildingIDField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        
        public bool Surroundings {
            get {
                return this.surroundingsField;
            }
            set {
                this.surroundingsField = value;
            }
        }
        
        /// <summary>
        /// FileName and UploadedDate are both marked optional for a data-contract serializer
        /// through IsRequired=false, so input may omit them, and they then stay null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.Nullable<System.DateTime> UploadedDate {
            get {
                return this.uploadedDateField;
            }
            set {
                this.uploadedDateField = value;
            }
        }
        
        public PluginCore.RPC.ViewFragment MainUpload {
            get {
                return this.mainUploadField;
            }
            set {
                this.mainUploadField = value;
            }
        }
    }
}
