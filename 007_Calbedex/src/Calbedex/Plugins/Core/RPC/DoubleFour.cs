/*
 * Groups four double components, X, Y, Z and W, in a mutable class; each starts at 0 and is read
 * and written directly, with no normalisation or range check.
 */
namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Because this is a class rather than a struct, every reference to one instance sees the same
    /// values, so changing X through one reference changes it for all.
    /// </summary>
    public class DoubleFour
    {
        private double x;

        private double y;

        private double z;

        private double w;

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

        public double W
        {
            get
            {
                return w;
            }
            set
            {
                w = value;
            }
        }
    }
}
