/*
 * Holds three double components, X, Y and Z, in a mutable class; each defaults to 0 and is stored
 * as given, including NaN or infinity.
 */
namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Unrelated by type to DoubleTwo and DoubleFour, so converting between them means copying
    /// components by hand.
    /// </summary>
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
