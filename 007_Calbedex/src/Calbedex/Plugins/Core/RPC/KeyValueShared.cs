/*
 * Holds one string key and one string value, with no validation or logic.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class KeyValueShared
	{
		public string Key { get; set; }

		public string Value { get; set; }
	}
}
