/*
 * Holds six double bounds, a minimum and a maximum for each of the X, Y and Z axes, as plain
 * get/set properties. No setter compares a minimum with its maximum, so keeping them in order is
 * up to whoever fills the object.
 */
namespace PluginCore.RPC
{
	public class AppAABB
	{
		private double xMin;

		private double xMax;

		private double yMin;

		private double yMax;

		private double zMin;

		private double zMax;

		public double XMin
		{
			get
			{
				return xMin;
			}
			set
			{
				xMin = value;
			}
		}

		public double XMax
		{
			get
			{
				return xMax;
			}
			set
			{
				xMax = value;
			}
		}

		public double YMin
		{
			get
			{
				return yMin;
			}
			set
			{
				yMin = value;
			}
		}

		public double YMax
		{
			get
			{
				return yMax;
			}
			set
			{
				yMax = value;
			}
		}

		public double ZMin
		{
			get
			{
				return zMin;
			}
			set
			{
				zMin = value;
			}
		}

		public double ZMax
		{
			get
			{
				return zMax;
			}
			set
			{
				zMax = value;
			}
		}
	}
}
