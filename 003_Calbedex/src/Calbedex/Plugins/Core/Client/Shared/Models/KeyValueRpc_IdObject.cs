/*
 * Pairs an entity id with an untyped value; ToString yields Value only when it is a string,
 * otherwise null.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
	internal class KeyValueRpc_IdObject
	{
		public EntityId Key { get; set; }

		public object Value { get; set; }

		public override string ToString()
		{
			return this.Value as string;
		}
	}
}
