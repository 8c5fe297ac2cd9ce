/*
 * Mutable pair of a boolean key and an integer value, both set by the constructor.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
	public class KeyValueBooleanNumber
	{
		public KeyValueBooleanNumber(bool key, int value)
		{
			this.Key = key;
			this.Value = value;
		}

		public bool Key { get; set; }

		public int Value { get; set; }
	}
}
