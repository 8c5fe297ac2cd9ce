/*
 * Describes a building record through two integer IDs and three strings (Name, CachePath and Tag),
 * each a plain property over its own private field, with no validation or derived values.
 */
namespace PluginCore.RPC {
    
    
    public class ViewBuilding {
        
        private int buildingIDField;
        
        private int baseIDField;
        
        private string nameField;
        
        private string cachePathField;
        
        private string tagField;
        
        public int BuildingID {
            get {
                return this.buildingIDField;
            }
            set {
                this.buildingIDField = value;
            }
        }
        
        public int BaseID {
            get {
                return this.baseIDField;
            }
            set {
                this.baseIDField = value;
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
        
        public string CachePath {
            get {
                return this.cachePathField;
            }
            set {
                this.cachePathField = value;
            }
        }
        
        /// <summary>
        /// Only Tag carries DataMemberAttribute with IsRequired=false, so a data-contract
        /// serializer accepts input without it and the property then stays null; the other members
        /// here carry no attribute.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
}
