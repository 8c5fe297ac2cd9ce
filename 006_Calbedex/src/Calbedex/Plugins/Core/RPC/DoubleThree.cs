/*
 * Plain holders for three or two double values, with no behavior; DoubleTwo has the same shape
 * without Z.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleThree
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }

    public class DoubleTwo
    {
        public double X { get; set; }

        public double Y { get; set; }
    }
}
