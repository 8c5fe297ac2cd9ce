/*
 * Two settable double components X and Y; any unset component reads zero.
 */
namespace PluginCore.RPC
{
    public class DoubleTwo
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
