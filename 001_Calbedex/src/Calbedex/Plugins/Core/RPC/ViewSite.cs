/*
 * Describes a site by ID, name, list of application types, admin rights ID and proxy URL, all as
 * plain read-write properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace Calbedex.Plugins.Core.RPC;

public class ViewSite
{
	private int _id;

	private string _name;

	private List<ViewSiteApplicationTypeEnum> _applications;

	private int _adminSiteRightsID;

	private string _proxyUrl;
	public int ID
	{
		get
		{
			return this._id;
		}
		set
		{
			this._id = value;
		}
	}

	public string Name
	{
		get
		{
			return this._name;
		}
		set
		{
			this._name = value;
		}
	}

	public List<ViewSiteApplicationTypeEnum> Applications
	{
		get
		{
			return this._applications;
		}
		set
		{
			this._applications = value;
		}
	}

	public int AdminSiteRightsID
	{
		get
		{
			return this._adminSiteRightsID;
		}
		set
		{
			this._adminSiteRightsID = value;
		}
	}

	/// <summary>
	/// Only ProxyUrl carries IsRequired = false, so a serializer that honours DataMember accepts
	/// input lacking it and leaves the property null.
	/// </summary>
	[DataMember(IsRequired = false)]
	public string ProxyUrl
	{
		get
		{
			return this._proxyUrl;
		}
		set
		{
			this._proxyUrl = value;
		}
	}
}
