/*
 * Mutable pair of an EntityId key and a string value; the constructor takes the id as rpcId and
 * stores it as Key, and both properties stay writable.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueRpc_IdString
    {
        private EntityId _key;
        private string _value;

        #region Ctors

        public KeyValueRpc_IdString(EntityId rpcId, string value)
        {
            Key = rpcId;
            Value = value;
        }

        #endregion

        #region Properties

        public EntityId Key
        {
            get => _key;
            set => _key = value;
        }

        public string Value
        {
            get => _value;
            set => _value = value;
        }

        #endregion

    }
}
