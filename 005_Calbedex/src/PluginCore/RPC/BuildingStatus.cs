/*
 * Reports a named building's status as an enum value, with detail text and a site rights ID.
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
