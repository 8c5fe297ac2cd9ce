/*
 * Holds two double components, X and Y, in a mutable class; both start at 0, take any double
 * including NaN, and are shared by every reference to the same instance.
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
