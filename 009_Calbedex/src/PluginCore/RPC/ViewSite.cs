/*
 * Holds a view site's ID, name, application types, admin rights ID and proxy URL as plain
 * properties that store any value as given, null included.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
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

		/// <summary>
		/// The setter keeps the caller's list reference, so later changes to that list show through
		/// here.
		/// </summary>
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
				return adminSiteRightsID;
			}
			set
			{
				adminSiteRightsID = value;
			}
		}

		/// <summary>
		/// IsRequired = false tells a data contract serializer that input may omit ProxyUrl.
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
