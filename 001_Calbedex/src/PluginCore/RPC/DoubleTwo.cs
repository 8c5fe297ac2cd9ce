/*
 * Holds two double components, X and Y, as plain settable properties.
 */
namespace PluginCore.RPC
{
    public class DoubleTwo
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
