/*
 * Axis-aligned box given by a minimum and maximum on each of X, Y and Z, each in its own field
 * behind a plain getter and setter. A new instance has all six values at zero.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class AppAABB
    {
        /// <summary>
        /// Setters store values as given; nothing checks that a minimum stays at or below its
        /// maximum, so swapped bounds are kept as set.
        /// </summary>
        private double _XMin;
        private double _XMax;
        private double _YMin;
        private double _YMax;
        private double _ZMin;
        private double _ZMax;

        public double XMin
        {
            get
            {
                return _XMin;
            }
            set
            {
                this._XMin = value;
            }
        }

        public double XMax
        {
            get
            {
                return _XMax;
            }
            set
            {
                this._XMax = value;
            }
        }

        public double YMin
        {
            get
            {
                return _YMin;
            }
            set
            {
                this._YMin = value;
            }
        }

        public double YMax
        {
            get
            {
                return _YMax;
            }
            set
            {
                this._YMax = value;
            }
        }

        public double ZMin
        {
            get
            {
                return _ZMin;
            }
            set
            {
                this._ZMin = value;
            }
        }

        public double ZMax
        {
            get
            {
                return _ZMax;
            }
            set
            {
                this._ZMax = value;
            }
        }
    }
}
