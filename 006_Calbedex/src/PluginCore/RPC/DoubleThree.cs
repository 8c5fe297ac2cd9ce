/*
 * Three mutable doubles X, Y and Z, each starting at 0; assigning an instance shares it rather
 * than copying.
 */
namespace PluginCore.RPC
{
    public class DoubleThree
    {
        private double _x;
        public double X { get { return _x; } set { _x = value; } }

        private double _y;
        public double Y { get { return _y; } set { _y = value; } }

        private double _z;
        public double Z { get { return _z; } set { _z = value; } }
    }
}
