/*
 * Stores minimum and maximum bounds along X, Y and Z, each exposed as a get/set property over a
 * private field. Nothing checks that a minimum stays at or below its maximum.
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

        public double XMin { get => _XMin; set => _XMin = value; }
        public double XMax { get => _XMax; set => _XMax = value; }
        public double YMin { get => _YMin; set => _YMin = value; }
        public double YMax { get => _YMax; set => _YMax = value; }
        public double ZMin { get => _ZMin; set => _ZMin = value; }
        public double ZMax { get => _ZMax; set => _ZMax = value; }
    }
}
