/*
 * Holds a date and time down to the minute as five separate integers, with no seconds or time
 * zone; each setter stores any int unchanged, so Month 13 is accepted.
 */
namespace PluginCore.RPC
{
    public class SimpleDateTime
    {
        private int _Year;
        private int _Month;
        private int _Day;
        private int _Hour;
        private int _Minute;
        public int Year { get { return _Year; } set { _Year = value; } }
        public int Month { get { return _Month; } set { _Month = value; } }
        public int Day { get { return _Day; } set { _Day = value; } }
        public int Hour { get { return _Hour; } set { _Hour = value; } }
        public int Minute { get { return _Minute; } set { _Minute = value; } }
    }
}
