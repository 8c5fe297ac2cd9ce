namespace PluginCore.RPC
{
    /// <summary>
    /// Date stored as three separate ints with no range checks. An unset instance is 0/0/0, which
    /// System.DateTime cannot represent. Example: new DateTime(Year, Month, Day) with Month = 0
    /// throws ArgumentOutOfRangeException, so validate before converting.
    /// </summary>
    public class SimpleDate {
        private int YearField;
        private int MonthField;
        private int DayField;
        public int Year {
            get {
                return this.YearField;
            }
            set {
                this.YearField = value;
            }
        }
        /// <summary>
        /// Not validated. Any int is accepted, including 0 and 13.
        /// </summary>
        public int Month {
            get {
                return this.MonthField;
            }
            set {
                this.MonthField = value;
            }
        }
        /// <summary>
        /// Not checked against the month. For example, Day = 31 with Month = 2 is stored without
        /// complaint.
        /// </summary>
        public int Day {
            get {
                return this.DayField;
            }
            set {
                this.DayField = value;
            }
        }
    }
}
