/*
 * Holds only VersionNumbers, a list of integers exposed as a plain property that stays null until
 * it is assigned.
 */
namespace PluginCore.RPC {
    
    
    public class VersionParser {
        
        private System.Collections.Generic.List<int> versionNumbersField;
        
        public System.Collections.Generic.List<int> VersionNumbers {
            get {
                return this.versionNumbersField;
            }
            set {
                this.versionNumbersField = value;
            }
        }
    }
}
