/*
 * Mutable pair of an EntityId key and a string value. The constructor stores its rpcId argument as
 * Key.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueRpc_IdString
    {
        private EntityId _key;
        private string _value;

        public KeyValueRpc_IdString(EntityId rpcId, string value)
        {
            Key = rpcId;
            Value = value;
        }

        public EntityId Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
