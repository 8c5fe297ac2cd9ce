/*
 * A mutable class holding three doubles X, Y and Z, each 0.0 until set; being a reference type,
 * copied variables point at the same object.
 */
namespace PluginCore.RPC
{
    public class DoubleThree
    {
        private double x;
        private double y;
        private double z;

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public double Z
        {
            get { return z; }
            set { z = value; }
        }
    }
}
