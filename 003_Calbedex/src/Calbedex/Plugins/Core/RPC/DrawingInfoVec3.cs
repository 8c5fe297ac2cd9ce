/*
 * Holds three double coordinates, the type DrawingInfo uses for Origin, UVec and VVec.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DrawingInfoVec3
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }
    }
}
