/*
 * A mutable holder of four doubles X, Y, Z and W, each 0.0 on a new instance. It is a class rather
 * than a struct, so assignment shares one instance, and a change through any reference is seen
 * through all of them.
 */
namespace PluginCore.RPC
{
    public class DoubleFour
    {
        private double x;
        private double y;
        private double z;
        private double w;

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

        public double W
        {
            get { return w; }
            set { w = value; }
        }
    }
}
