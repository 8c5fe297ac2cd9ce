/*
 * Stores three doubles, X, Y and Z, in a mutable class. Fields start at 0, and assigned references
 * share one instance.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleThree
    {
        private double _X;
        private double _Y;
        private double _Z;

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
    }
}
