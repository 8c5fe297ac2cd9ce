/*
 * Plain data holders for a room and a site. Each property reads and writes its own private field
 * with no checks, so null strings, a null list or any integer pass through unchanged. ViewRoom
 * holds a name and a unique ID; ViewSite holds an ID, name, application types, an admin rights ID
 * and a proxy URL.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class ViewRoom
    {
        private string name;

        private string uniqueId;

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

        public string UniqueID
        {
            get
            {
                return uniqueId;
            }
            set
            {
                uniqueId = value;
            }
        }
    }
    public class ViewSite
    {
        private int id;

        private string name;

        /// <summary>
        /// Has no initializer, so Applications is null until assigned; the setter stores the given
        /// list itself, so later changes by the caller show through this property.
        /// </summary>
        private List<ViewSiteApplicationTypeEnum> applications;

        private int adminSiteRightsId;

        private string proxyUrl;

        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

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

        public List<ViewSiteApplicationTypeEnum> Applications
        {
            get
            {
                return applications;
            }
            set
            {
                applications = value;
            }
        }

        public int AdminSiteRightsID
        {
            get
            {
                return adminSiteRightsId;
            }
            set
            {
                adminSiteRightsId = value;
            }
        }

        /// <summary>
        /// IsRequired = false lets a data-contract reader accept input that lacks ProxyUrl; it is
        /// the only member here with this attribute.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ProxyUrl
        {
            get
            {
                return proxyUrl;
            }
            set
            {
                proxyUrl = value;
            }
        }
    }
}
