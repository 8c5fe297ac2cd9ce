/*
 * Holds a name, a status value with its detail text and an integer rights id for one building.
 * Every property passes straight through to its backing field, so nothing here ties the status to
 * its detail or checks the id.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BuildingStatus
    {
        private string name;

        /// <summary>
        /// Holds the enum's zero value until assigned, whether or not a named member has that
        /// value.
        /// </summary>
        private BuildingStatusEnum status;

        private string statusDetail;

        private int siteRightsId;

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public BuildingStatusEnum Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public string StatusDetail
        {
            get
            {
                return statusDetail;
            }
            set
            {
                statusDetail = value;
            }
        }

        public int SiteRightsID
        {
            get
            {
                return siteRightsId;
            }
            set
            {
                siteRightsId = value;
            }
        }
    }
}
