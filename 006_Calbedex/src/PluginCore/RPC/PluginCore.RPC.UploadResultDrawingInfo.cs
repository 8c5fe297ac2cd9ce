/*
 * Pairs a string ExternalID with an integer ID as two plain properties; UploadResult keeps a list
 * of these, and a fresh instance holds null and 0.
 */
namespace PluginCore.RPC {
    
    
    public class UploadResultDrawingInfo {
        
        private string externalIDField;
        
        private int iDField;
        
        public string ExternalID {
            get {
                return this.externalIDField;
            }
            set {
                this.externalIDField = value;
            }
        }
        
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
    }
}
