/*
 * Pairs a string key with a string value; both start out null.
 */
namespace PluginCore.RPC
{
	public class KeyValueStringString
	{
		public string Key { get; set; }
		public string Value { get; set; }	
	}
}
