/*
 * Describes a level through its name, its external ID, an optional elevation, the name and
 * external ID of a default drawing, and a LevelUserTypeEnum value, all as plain properties with no
 * logic.
 */
namespace PluginCore.RPC {
    
    
    public class ViewLevel {
        
        private string nameField;
        
        private string externalIDField;
        
        /// <summary>
        /// Nullable, so an unknown elevation is null and stays distinct from a real elevation of
        /// 0.0; check HasValue before using the number.
        /// </summary>
        private System.Nullable<double> elevationField;
        
        private string defaultDrawingNameField;
        
        private string defaultDrawingExternalIDField;
        
        /// <summary>
        /// This field is never assigned here, so a new instance holds that type's default value
        /// until UserType is set, and no setter check limits which value is stored.
        /// </summary>
        private LevelUserTypeEnum userTypeField;
        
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
        
        public System.Nullable<double> Elevation {
            get {
                return this.elevationField;
            }
            set {
                this.elevationField = value;
            }
        }
        
        public string DefaultDrawingName {
            get {
                return this.defaultDrawingNameField;
            }
            set {
                this.defaultDrawingNameField = value;
            }
        }
        
        public string DefaultDrawingExternalID {
            get {
                return this.defaultDrawingExternalIDField;
            }
            set {
                this.defaultDrawingExternalIDField = value;
            }
        }
        
        public LevelUserTypeEnum UserType {
            get {
                return this.userTypeField;
            }
            set {
                this.userTypeField = value;
            }
        }
    }
}
