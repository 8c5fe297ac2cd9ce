/*
 * Plain data describing a site: its ID, name, application kinds and rights ID, plus an optional
 * ProxyUrl; Applications starts null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewSite
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public List<ViewSiteApplicationTypeEnum> Applications { get; set; }
        public int AdminSiteRightsID { get; set; }
        [DataMember(IsRequired = false)]
        public string ProxyUrl { get; set; }
    }
}
