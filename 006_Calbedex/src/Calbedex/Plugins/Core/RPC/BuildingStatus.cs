/*
 * A plain data record that pairs a building name with its status, status detail and site rights
 * ID.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BuildingStatus
    {
        public string Name { get; set; }

        public BuildingStatusEnum Status { get; set; }

        public string StatusDetail { get; set; }

        public int SiteRightsID { get; set; }
    }
}
