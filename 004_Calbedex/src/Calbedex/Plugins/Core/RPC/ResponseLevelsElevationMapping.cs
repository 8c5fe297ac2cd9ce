/*
 * Pairs an elevation value with an external identifier string; holds no logic.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ResponseLevelsElevationMapping
    {
        public double Elevation { get; set; }
        public string ExternalID { get; set; }
    }
}
