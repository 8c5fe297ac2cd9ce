/*
 * Pairs a string key with a bool value; the value is false and the key null until set.
 */
namespace Calbedex.Plugins.Core.Shared.Models;

internal class KeyValueStringBool
{
	private string _key;

	private bool _value;
	public string Key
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

	public bool Value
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
}
