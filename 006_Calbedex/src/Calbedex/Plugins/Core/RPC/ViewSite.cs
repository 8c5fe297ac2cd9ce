/*
 * Plain data holder for a site, keeping an ID, a name, a list of application types, an admin
 * rights ID and an optional proxy URL, each behind a property over a private field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewSite
    {
        private int _ID;
        public int ID { get => _ID; set => _ID = value; }
        private string _Name;
        public string Name { get => _Name; set => _Name = value; }
        /// <summary>
        /// Starts null, since nothing here creates the list, so readers must allow for it being
        /// missing.
        /// </summary>
        private List<ViewSiteApplicationTypeEnum> _Applications;
        public List<ViewSiteApplicationTypeEnum> Applications { get => _Applications; set => _Applications = value; }
        private int _AdminSiteRightsID;
        public int AdminSiteRightsID { get => _AdminSiteRightsID; set => _AdminSiteRightsID = value; }
        private string _ProxyUrl;
        [DataMember(IsRequired = false)]
        public string ProxyUrl { get => _ProxyUrl; set => _ProxyUrl = value; }
    }
}
