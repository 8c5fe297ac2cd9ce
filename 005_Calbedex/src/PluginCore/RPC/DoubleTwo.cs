/*
 * A mutable class holding two doubles X and Y, each starting at 0.0.
 */
namespace PluginCore.RPC
{
    public class DoubleTwo
    {
        private double x;
        private double y;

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
    }
}
