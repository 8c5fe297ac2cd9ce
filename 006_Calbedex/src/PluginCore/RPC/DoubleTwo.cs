/*
 * Two mutable doubles X and Y, starting at 0, held by reference.
 */
namespace PluginCore.RPC
{
    public class DoubleTwo
    {
        private double _x;
        public double X { get { return _x; } set { _x = value; } }

        private double _y;
        public double Y { get { return _y; } set { _y = value; } }
    }
}
