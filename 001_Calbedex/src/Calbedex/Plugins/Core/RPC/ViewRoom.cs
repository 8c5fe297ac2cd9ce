/*
 * Carries a room's display name and unique identifier as two independent string properties, both
 * null until set.
 */
namespace Calbedex.Plugins.Core.RPC;

public class ViewRoom
{
	private string _name;

	private string _uniqueID;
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

	public string UniqueID
	{
		get
		{
			return this._uniqueID;
		}
		set
		{
			this._uniqueID = value;
		}
	}
}
