/*
 * Stores four doubles, X, Y, Z and W, in a mutable class. Each starts at 0, and copying a
 * reference shares one instance rather than the values.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleFour
    {
        private double _X;
        private double _Y;
        private double _Z;
        private double _W;

        public double X
        {
            get { return (_X); }
            set { _X = value; }
        }

        public double Y
        {
            get { return (_Y); }
            set { _Y = value; }
        }

        public double Z
        {
            get { return (_Z); }
            set { _Z = value; }
        }

        public double W
        {
            get { return (_W); }
            set { _W = value; }
        }
    }
}
