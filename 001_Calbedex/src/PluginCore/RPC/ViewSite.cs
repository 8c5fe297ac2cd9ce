/*
 * Plain data for one site: an ID, a name, its application types, a rights ID and an optional
 * ProxyUrl.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewSite
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// The list is null until assigned and, being a List, can hold duplicates.
        /// </summary>
        public List<ViewSiteApplicationTypeEnum> Applications { get; set; }
        public int AdminSiteRightsID { get; set; }

        /// <summary>
        /// optional
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ProxyUrl { get; set; }
    }
}
