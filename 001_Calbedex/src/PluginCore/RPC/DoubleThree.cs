/*
 * Holds three double components, X, Y and Z, as settable properties.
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
