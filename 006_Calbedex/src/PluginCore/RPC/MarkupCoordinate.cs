/*
 * A 2D markup point with single-precision X and Y, both 0 until set.
 */
namespace PluginCore.RPC
{
	public class MarkupCoordinate
	{
		private float x;

		private float y;

		public float X
		{
			get
			{
				return x;
			}
			set
			{
				x = value;
			}
		}

		public float Y
		{
			get
			{
				return y;
			}
			set
			{
				y = value;
			}
		}
	}
}
