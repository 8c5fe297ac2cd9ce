/*
 * Describes one building for RPC transfer: its name, status enum value, status detail text and a
 * site rights number, with no behavior beyond storing each field.
 */
using System.Runtime.Serialization;
using System.Windows.Controls;
using System.Windows.Ink;

namespace Calbedex.Plugins.Core.RPC
{
    public class BuildingStatus
    {
        private string _name;
        private BuildingStatusEnum _status;
        private string _statusDetail;
        private int _siteRightsID;

        
        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [DataMember]
        public BuildingStatusEnum Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [DataMember]
        public string StatusDetail
        {
            get { return _statusDetail; }
            set { _statusDetail = value; }
        }

        /// <summary>
        /// This is an int, not a nullable, so it reads 0 rather than null when never set.
        /// </summary>
        [DataMember]
        public int SiteRightsID
        {
            get { return _siteRightsID; }
            set { _siteRightsID = value; }
        }



    }



}
