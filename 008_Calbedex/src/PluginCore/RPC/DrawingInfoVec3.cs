/*
 * Holds a mutable three-component double vector whose X, Y and Z start at 0 in a new instance.
 */
namespace PluginCore.RPC
{
	public class DrawingInfoVec3
	{
		public double X
		{
			get
			{
				return this.x;
			}
			set
			{
				this.x = value;
			}
		}

		public double Y
		{
			get
			{
				return this.y;
			}
			set
			{
				this.y = value;
			}
		}

		public double Z
		{
			get
			{
				return this.z;
			}
			set
			{
				this.z = value;
			}
		}

		private double x;

		private double y;

		private double z;
	}
}
