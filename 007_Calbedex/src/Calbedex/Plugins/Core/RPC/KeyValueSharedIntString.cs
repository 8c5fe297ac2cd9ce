/*
 * Holds one integer key with a string value, with no logic attached.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class KeyValueSharedIntString
	{
		public int Key { get; set; }

		public string Value { get; set; }
	}
}
