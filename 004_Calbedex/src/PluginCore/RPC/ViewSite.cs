/*
 * Describes one site as a plain data object: a numeric ID, a name, a list of
 * ViewSiteApplicationTypeEnum values and an admin rights ID.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewSite
    {
        private int _id;
        public int ID { get { return _id; } set { _id = value; } }
        private string _name;
        public string Name { get { return _name; } set { _name = value; } }
        private List<ViewSiteApplicationTypeEnum> _apps;
        public List<ViewSiteApplicationTypeEnum> Applications { get { return _apps; } set { _apps = value; } }
        private int _adminRightsID;
        public int AdminSiteRightsID { get { return _adminRightsID; } set { _adminRightsID = value; } }
        private string _proxyURL;
        /// <summary>
        /// Optional in serialized data, so it may be null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ProxyUrl { get { return _proxyURL; } set { _proxyURL = value; } }
    }
}
