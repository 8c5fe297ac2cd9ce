/*
 * Holds three doubles, X, Y and Z, in a mutable class; each starts at 0.0, and its property
 * returns exactly what was last assigned. Instances are shared by reference when they are passed
 * around.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleThree
    {
        private double x;
        private double y;
        private double z;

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
        public double Z
        {
            get
            {
                return z;
            }
            set
            {
                z = value;
            }
        }
    }
}
