/*
 * Holds four double components, X, Y, Z and W, as a mutable class with plain getters and setters.
 * Each component starts at 0.0 and accepts any double, including NaN or infinity. Because it is a
 * class, variables assigned from one another share the same instance.
 */
namespace Calbedex.Plugins.Core.RPC
{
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
        public double W
        {
            get
            {
                return this.w;
            }
            set
            {
                this.w = value;
            }
        }
    }
}
