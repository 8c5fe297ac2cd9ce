/*
 * Mutable pair of a string key and a string value, both set by the constructor.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
	public class KeyValueStringString
	{
		public KeyValueStringString(string key, string value)
		{
			this.Key = key;
			this.Value = value;
		}
		public string Key { get; set; }
		public string Value { get; set; }
	}
}
