/*
 * Holds one site's record for RPC exchange: an integer ID, a name, a list of application types, an
 * admin rights ID and a proxy URL. Each is a plain get/set over a private field with no checks.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewSite
	{
		private int id;

		private string name;

		private List<ViewSiteApplicationTypeEnum> applications;

		private int adminSiteRightsID;

		private string proxyUrl;

		public int ID
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public List<ViewSiteApplicationTypeEnum> Applications
		{
			get
			{
				return this.applications;
			}
			set
			{
				this.applications = value;
			}
		}

		public int AdminSiteRightsID
		{
			get
			{
				return this.adminSiteRightsID;
			}
			set
			{
				this.adminSiteRightsID = value;
			}
		}

		/// <summary>
		/// Only ProxyUrl is marked optional for data-contract serialization.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string ProxyUrl
		{
			get
			{
				return this.proxyUrl;
			}
			set
			{
				this.proxyUrl = value;
			}
		}
	}
}
