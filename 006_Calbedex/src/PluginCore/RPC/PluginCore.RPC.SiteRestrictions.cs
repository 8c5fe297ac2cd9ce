/*
 * Carries a set of counts and flags as plain get/set properties: paired maximum and used counts
 * for building polygons and for drawings, plus three booleans. Only LevelsAllowed carries a
 * serialization attribute, and no member computes or enforces anything.
 */
namespace PluginCore.RPC {
    
    
    public class SiteRestrictions {
        
        private int maxBuildingPolygonsField;
        
        private int usedBuildingPolygonsField;
        
        private int maxDrawingsField;
        
        private int usedDrawingsField;
        
        private bool hasElementsField;
        
        private bool surroundingsField;
        
        private bool levelsAllowedField;

        /// <summary>
        /// Each Max/Used pair is just two independent ints that nothing here compares, so
        /// UsedBuildingPolygons 7 with MaxBuildingPolygons 5 is kept as is, and both read 0 until
        /// set.
        /// </summary>
        public int MaxBuildingPolygons {
            get {
                return this.maxBuildingPolygonsField;
            }
            set {
                this.maxBuildingPolygonsField = value;
            }
        }
        
        public int UsedBuildingPolygons {
            get {
                return this.usedBuildingPolygonsField;
            }
            set {
                this.usedBuildingPolygonsField = value;
            }
        }
        
        public int MaxDrawings {
            get {
                return this.maxDrawingsField;
            }
            set {
                this.maxDrawingsField = value;
            }
        }
        
        public int UsedDrawings {
            get {
                return this.usedDrawingsField;
            }
            set {
                this.usedDrawingsField = value;
            }
        }
        
        public bool HasElements {
            get {
                return this.hasElementsField;
            }
            set {
                this.hasElementsField = value;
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
        /// DataMemberAttribute with IsRequired=false marks this member as optional for a
        /// data-contract serializer, so input that lacks it is accepted and the property keeps its
        /// default of false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool LevelsAllowed {
            get {
                return this.levelsAllowedField;
            }
            set {
                this.levelsAllowedField = value;
            }
        }
    }
}
