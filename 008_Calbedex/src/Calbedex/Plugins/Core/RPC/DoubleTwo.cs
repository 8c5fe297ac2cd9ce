/*
 * Mutable class with two doubles, X and Y, both starting at 0.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleTwo
    {
        private double _X;
        private double _Y;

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
    }
}
