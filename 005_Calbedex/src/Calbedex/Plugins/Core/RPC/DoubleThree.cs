/*
 * Three double components X, Y and Z, each zero by default.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleThree
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
