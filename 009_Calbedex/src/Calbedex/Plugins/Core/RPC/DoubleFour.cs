/*
 * Groups four doubles, X, Y, Z and W, in a mutable class with plain get/set properties, and each
 * starts at 0.0. Because it is a class, it is passed by reference, so two holders of one instance
 * see each other's changes, as they would not with a struct.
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
