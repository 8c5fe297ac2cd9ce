/*
 * Four settable double components X, Y, Z and W; any unset component reads zero.
 */
namespace PluginCore.RPC
{
    public class DoubleFour
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double W { get; set; }
    }
}
