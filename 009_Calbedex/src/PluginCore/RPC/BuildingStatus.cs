/*
 * Reports one building's name, status value, detail text and site rights ID through plain get/set
 * properties over private fields.
 */
using Autodesk.Navisworks.Api;

namespace PluginCore.RPC
{
    public class BuildingStatus
    {
        string name;
        BuildingStatusEnum status;
        string statusDetail;
        /// <summary>
        /// Reads 0 when never set.
        /// </summary>
        int siteRightsID;

        public string Name { get => name; set => name = value; }
        public BuildingStatusEnum Status { get => status; set => status = value; }
        public string StatusDetail { get => statusDetail; set => statusDetail = value; }
        public int SiteRightsID { get => siteRightsID; set => siteRightsID = value; }
    }
}
