/*
 * Pairs an elevation, held as a double, with an external ID string.
 */
namespace PluginCore.RPC
{
		public class ResponseLevelsElevationMapping
		{

         public double Elevation { get; set; }


         public string ExternalID { get; set; }

			
		}
}
