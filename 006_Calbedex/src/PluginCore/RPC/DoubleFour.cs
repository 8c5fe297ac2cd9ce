/*
 * Four mutable doubles X, Y, Z and W, each starting at 0; being a class, assigning it shares one
 * instance rather than copying.
 */
namespace PluginCore.RPC
{
    public class DoubleFour
    {
        private double _x;
        public double X { get { return _x; } set { _x = value; } }

        private double _y;
        public double Y { get { return _y; } set { _y = value; } }

        private double _z;
        public double Z { get { return _z; } set { _z = value; } }

        private double _w;
        public double W { get { return _w; } set { _w = value; } }
    }
}
