/*
 * Pairs an EntityId with any object; ToString yields the value only when it is a string and null
 * otherwise.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    internal class KeyValueRpc_IdObject
    {
        private EntityId _key;
        private object _value;

        public EntityId Key { get => _key; set => _key = value; }
        public object Value { get => _value; set => _value = value; }

        public override string ToString() => _value as string;
    }
}
