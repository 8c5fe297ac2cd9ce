/*
 * Plain data holders for RPC payloads: three key/value pairs that differ only in key and value
 * types, and a pair of doubles.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class KeyValueSharedIntString
    {
        public int Key { get; set; }
        public string Value { get; set; }
    }

    public class KeyValueRPC_IDString
    {
        public EntityId Key { get; set; }
        public string Value { get; set; }
    }

    public class KeyValueShared
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    public class DoubleTwo
    {
        /// <summary>
        /// These back First and Second, start at 0, and are stored without any range check.
        /// </summary>
        double x, y;
        public double First
        {
            get { return x; }
            set { x = value; }
        }
        public double Second
        {
            get { return y; }
            set { y = value; }
        }
    }

}
