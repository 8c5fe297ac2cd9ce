/*
 * Pairs an elevation value with an external id string in a response.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ResponseLevelsElevationMapping
    {
        public double Elevation { get; set; }

        public string ExternalID { get; set; }
    }
}
