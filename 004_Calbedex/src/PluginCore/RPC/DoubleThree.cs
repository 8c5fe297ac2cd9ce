/*
 * Three settable double components X, Y and Z; any unset component reads zero.
 */
namespace PluginCore.RPC
{
    public class DoubleThree
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
