/*
 * Maps an elevation, held as a double, to an external id string, and stores the pair without
 * validation.
 */
namespace PluginCore.RPC
{
	public class ResponseLevelsElevationMapping
	{
		private double elevation;

		private string externalId;

		public double Elevation
		{
			get
			{
				return elevation;
			}
			set
			{
				elevation = value;
			}
		}

		public string ExternalID
		{
			get
			{
				return externalId;
			}
			set
			{
				externalId = value;
			}
		}
	}
}
