/*
 * Mutable three-component double vector used for DrawingInfo's Origin, UVec and VVec; each
 * component starts at 0.
 */
using System.Runtime.Serialization.Json;
namespace PluginCore.RPC
{
	public class DrawingInfoVec3
	{
		private double x;
		private double y;
		private double z;
		public double X { get => x; set => x = value; }
		public double Y { get => y; set => y = value; }
		public double Z { get => z; set => z = value; }
	}
}
