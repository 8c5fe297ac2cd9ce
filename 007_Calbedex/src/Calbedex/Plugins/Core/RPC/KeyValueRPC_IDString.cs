/*
 * Holds one key-value pair whose key is an RPC_ID and whose value is a string.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class KeyValueRPC_IDString
	{
		public RPC_ID Key { get; set; }

		public string Value { get; set; }
	}
}
