/*
 * A two-dimensional point with single-precision X and Y values.
 */
namespace PluginCore.RPC
{
	public class MarkupCoordinate
	{
		public float X { get; set; }
		public float Y { get; set; }
	}
}
