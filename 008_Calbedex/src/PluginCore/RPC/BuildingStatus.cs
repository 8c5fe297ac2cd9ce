/*
 * Pairs a name and a BuildingStatusEnum value with detail text and a rights ID. Each property
 * simply stores and returns its field.
 */
namespace PluginCore.RPC
{
    public class BuildingStatus
    {
        private string name;

        /// <summary>
        /// Reads as the enum's zero value until set, and SiteRightsID likewise reads 0.
        /// </summary>
        private BuildingStatusEnum status;

        private string statusDetail;

        private int siteRightsID;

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
				return siteRightsID;
			}
			set
			{
				siteRightsID = value;
			}
        }
    }
}
