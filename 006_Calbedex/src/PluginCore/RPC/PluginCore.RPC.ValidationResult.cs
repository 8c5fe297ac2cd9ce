/*
 * Holds two lists of strings, errors and warnings, exposed under lowercase property names as plain
 * wrappers over private fields.
 */
namespace PluginCore.RPC {
    
    
    public class ValidationResult {
        
        /// <summary>
        /// Neither list is created here, so both read null until assigned, not empty.
        /// </summary>
        private System.Collections.Generic.List<string> errorsField;
        
        private System.Collections.Generic.List<string> warningsField;

        public System.Collections.Generic.List<string> errors {
            get {
                return this.errorsField;
            }
            set {
                this.errorsField = value;
            }
        }

        public System.Collections.Generic.List<string> warnings {
            get {
                return this.warningsField;
            }
            set {
                this.warningsField = value;
            }
        }
    }
}
