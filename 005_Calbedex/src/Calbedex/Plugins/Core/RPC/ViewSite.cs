/*
 * Plain data holder describing a site: an integer ID, a name, a list of application types, an
 * admin site rights ID and a proxy URL. Each value sits behind a get/set property over a private
 * field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewSite
    {
        private int _id;

        private string _name;

        /// <summary>
        /// Not initialized, so it stays null until a caller assigns a list. The getter returns the
        /// list itself, so changes made through it show up in this object.
        /// </summary>
        private List<ViewSiteApplicationTypeEnum> _applications;

        private int _adminSiteRightsID;

        private string _url;

        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public List<ViewSiteApplicationTypeEnum> Applications
        {
            get
            {
                return _applications;
            }
            set
            {
                _applications = value;
            }
        }

        public int AdminSiteRightsID
        {
            get
            {
                return _adminSiteRightsID;
            }
            set
            {
                _adminSiteRightsID = value;
            }
        }

        /// <summary>
        /// ProxyUrl stores into _url. It is the only member here marked as a data member, and it
        /// has IsRequired set to false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ProxyUrl
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }
    }
}
