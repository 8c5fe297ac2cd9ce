/*
 * Holds a date and time to the minute as five plain integer properties, each a direct wrapper over
 * its own private field, with no conversion to or from System.DateTime.
 */
namespace PluginCore.RPC {
    
    
    public class SimpleDateTime {
        
        private int yearField;
        
        private int monthField;
        
        private int dayField;
        
        private int hourField;
        
        private int minuteField;
        
        /// <summary>
        /// No setter checks its range or compares it with the others, so Month 13, or Day 31 with
        /// Month 2, is stored exactly as given, and a new instance reads 0 in all five.
        /// </summary>
        public int Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        public int Month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        public int Day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        public int Hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }
        
        public int Minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }
    }
}
