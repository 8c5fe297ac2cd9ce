/*
 * Holds two doubles, X and Y, both starting at 0.0, in a mutable class that is shared by
 * reference.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleTwo
    {
        private double x;
        private double y;

        public double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }
        public double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
    }
}
