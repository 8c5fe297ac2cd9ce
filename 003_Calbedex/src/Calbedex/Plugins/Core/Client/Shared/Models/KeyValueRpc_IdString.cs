/*
 * Mutable pair of an entity id key and a string value, both set by the constructor.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
	public class KeyValueRpc_IdString
	{
		public KeyValueRpc_IdString(EntityId rpcId, string value)
		{
			this.Key = rpcId;
			this.Value = value;
		}

		public EntityId Key { get; set; }

		public string Value { get; set; }
	}
}
