/*
 * Pairs an EntityId key with any value; ToString returns the value only when it is a string.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class KeyValueRPC_IDObject
    {
        public EntityId Key { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return this.Value as string;
        }
    }
}
