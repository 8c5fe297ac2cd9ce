/*
 * Carries a building's name, status enum value, detail text and site-rights ID, with
 * missing-documentation warnings silenced.
 */
namespace Calbedex.Plugins.Core.RPC
{
    #region BuildingStatus

#pragma warning disable 1591
    public class BuildingStatus
    {
        public string Name { get; set; }

        public BuildingStatusEnum Status { get; set; }

        public string StatusDetail { get; set; }

        public int SiteRightsID { get; set; }
    }
}
#endregion
