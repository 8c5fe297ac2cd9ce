/*
 * Holds three double components, X, Y and Z, as a mutable class. Each starts at 0.0 and accepts
 * any double without checks, and the object is shared rather than copied when one variable is
 * assigned to another.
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
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }
        public double Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }
        public double Z
        {
            get
            {
                return this.z;
            }
            set
            {
                this.z = value;
            }
        }
    }
}
