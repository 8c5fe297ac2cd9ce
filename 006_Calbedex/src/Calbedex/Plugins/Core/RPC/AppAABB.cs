/*
 * Data holder for an axis-aligned box given by its minimum and maximum X, Y and Z coordinates,
 * each a double with a private backing field. Nothing checks that each minimum is at most its
 * maximum, and all six values start at 0.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class AppAABB
    {
        private double _XMin;

        private double _XMax;

        private double _YMin;

        private double _YMax;

        private double _ZMin;

        private double _ZMax;

        public double XMin
        {
            get { return _XMin; }
            set { _XMin = value; }
        }

        public double XMax
        {
            get { return _XMax; }
            set { _XMax = value; }
        }

        public double YMin
        {
            get { return _YMin; }
            set { _YMin = value; }
        }

        public double YMax
        {
            get { return _YMax; }
            set { _YMax = value; }
        }

        public double ZMin
        {
            get { return _ZMin; }
            set { _ZMin = value; }
        }

        public double ZMax
        {
            get { return _ZMax; }
            set { _ZMax = value; }
        }
    }
}
