/*
 * Two double components X and Y, each zero by default.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DoubleTwo
    {
        public double X { get; set; }
        public double Y { get; set; }
    }
}
