/*
 * Reports one building's name, a BuildingStatusEnum value with a detail string, and a
 * SiteRightsID, all kept as plain stored fields.
 */
using System.Xml.Serialization;

namespace PluginCore.RPC
{
    public class BuildingStatus
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// Reads as the enum value 0 until set, and SiteRightsID likewise reads 0.
        /// </summary>
        private BuildingStatusEnum _Status;
        public BuildingStatusEnum Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string _StatusDetail;
        public string StatusDetail
        {
            get { return _StatusDetail; }
            set { _StatusDetail = value; }
        }
        private int _SiteRightsID;
        public int SiteRightsID
        {
            get { return _SiteRightsID; }
            set { _SiteRightsID = value; }
        }
    }
}
