/*
 * Mutable pair of an integer key and a string value, both set by the constructor.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueIntString
    {
		public int Key { get; set; }
		public string Value { get; set; }

		public KeyValueIntString(int key, string value)
		{
			Key = key;
			Value = value;
		}
	}
}
