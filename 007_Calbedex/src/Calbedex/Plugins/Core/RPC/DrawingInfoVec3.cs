/*
 * Three doubles holding a point or direction for DrawingInfo placement.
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
