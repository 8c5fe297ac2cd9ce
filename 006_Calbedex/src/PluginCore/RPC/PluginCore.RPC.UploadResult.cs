/*
 * Groups two integer IDs with a list of UploadResultDrawingInfo entries, each pairing a string
 * ExternalID with an int ID, as plain properties over private fields.
 */
namespace PluginCore.RPC {
    
    
    public class UploadResult {
        
        private int buildingModelBaseIDField;
        
        private int buildingModelIDField;
        
        /// <summary>
        /// This list is not initialised, so Drawings is null rather than empty until it is
        /// assigned, and code that reads it must check for null before iterating.
        /// </summary>
        private System.Collections.Generic.List<PluginCore.RPC.UploadResultDrawingInfo> drawingsField;
        
        public int BuildingModelBaseID {
            get {
                return this.buildingModelBaseIDField;
            }
            set {
                this.buildingModelBaseIDField = value;
            }
        }
        
        public int BuildingModelID {
            get {
                return this.buildingModelIDField;
            }
            set {
                this.buildingModelIDField = value;
            }
        }
        
        public System.Collections.Generic.List<PluginCore.RPC.UploadResultDrawingInfo> Drawings {
            get {
                return this.drawingsField;
            }
            set {
                this.drawingsField = value;
            }
        }
    }
}
