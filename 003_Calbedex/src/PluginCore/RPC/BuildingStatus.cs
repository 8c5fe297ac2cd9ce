/*
 * Reports one building's name, status enum value, status detail text and site rights ID.
 */
namespace PluginCore.RPC
{
    public class BuildingStatus
    {
        public string Name { get; set; }
        public BuildingStatusEnum Status { get; set; }
        public string StatusDetail { get; set; }
        public int SiteRightsID { get; set; }
    }
}
