/*
 * Pairs a long key with a value of any type.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class KeyValueRPC_IDObject
{
	private long _key;

	private object _value;
	public long Key
	{
		get
		{
			return this._key;
		}
		set
		{
			this._key = value;
		}
	}

	public object Value
	{
		get
		{
			return this._value;
		}
		set
		{
			this._value = value;
		}
	}

	/// <summary>
	/// The as cast yields null for any non-string Value, such as a boxed 5, so ToString returns
	/// null then.
	/// </summary>
	public override string ToString()
	{
		return Value as string;
	}
}
