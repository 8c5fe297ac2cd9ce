/*
 * Maps an elevation value to an external identifier.
 */
namespace PluginCore.RPC
{
	public class ResponseLevelsElevationMapping
	{
		public double Elevation { get; set; }

		public string ExternalID { get; set; }
	}
}
