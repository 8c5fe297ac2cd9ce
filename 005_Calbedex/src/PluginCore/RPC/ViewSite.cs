/*
 * Holds one site's ID, name, application types, admin rights ID and proxy URL, each property
 * storing and returning its private field without checks.
 */
namespace PluginCore.RPC
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public class ViewSite
    {
        private int idField;
        private string nameField;
        /// <summary>
        /// The getter returns this list itself, so changes made through it alter the object; it is
        /// null until set and duplicates are kept.
        /// </summary>
        private List<ViewSiteApplicationTypeEnum> applicationsField;
        private int adminSiteRightsIDField;
        private string proxyUrlField;

        public int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public List<ViewSiteApplicationTypeEnum> Applications
        {
            get
            {
                return this.applicationsField;
            }
            set
            {
                this.applicationsField = value;
            }
        }

        /// <summary>
        /// Not nullable, so an unset value reads 0.
        /// </summary>
        public int AdminSiteRightsID
        {
            get
            {
                return this.adminSiteRightsIDField;
            }
            set
            {
                this.adminSiteRightsIDField = value;
            }
        }

        /// <summary>
        /// Marks ProxyUrl optional for data-contract serialization; an absent value reads null and
        /// no URL format is checked.
        /// </summary>
        [DataMemberAttribute(IsRequired = false)]
        public string ProxyUrl
        {
            get
            {
                return this.proxyUrlField;
            }
            set
            {
                this.proxyUrlField = value;
            }
        }
    }
}
