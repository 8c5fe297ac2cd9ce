/*
 * Holds one building's name, status enum value, free-text status detail and site-rights ID as
 * settable properties with no validation.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BuildingStatus
    {
        private string _Name;
        private BuildingStatusEnum _Status;
        private string _StatusDetail;
        /// <summary>
        /// An int field cannot be null, so this reads 0 until it is set.
        /// </summary>
        private int _SiteRightsID;

        public string Name { get { return (_Name); } set { _Name = value; } }
        public BuildingStatusEnum Status { get { return (_Status); } set { _Status = value; } }
        public string StatusDetail { get { return (_StatusDetail); } set { _StatusDetail = value; } }
        public int SiteRightsID { get { return (_SiteRightsID); } set { _SiteRightsID = value; } }
    }
}
