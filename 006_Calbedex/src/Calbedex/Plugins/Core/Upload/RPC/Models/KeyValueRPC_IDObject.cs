/*
 * Pairs an EntityId key with an untyped value, and ToString yields the value only when it is a
 * string, otherwise null.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class KeyValueRPC_IDObject
    {
        private EntityId _Key;
        public EntityId Key
        {
            get => _Key;
            set => _Key = value;
        }
        private object _Value;
        public object Value
        {
            get => _Value;
            set => _Value = value;
        }
        public override string ToString() => Value as string;
    }
}
