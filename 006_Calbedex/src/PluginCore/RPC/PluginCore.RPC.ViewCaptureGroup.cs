/*
 * Pairs an integer ID with a string Name as two plain properties over private fields; a fresh
 * instance reads 0 and null, and nothing checks either value.
 */
namespace PluginCore.RPC {
    
    
    public class ViewCaptureGroup {
        
        private int iDField;
        
        private string nameField;
        
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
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
    }
}
