/*
 * Pair of an EntityId key and an untyped value. It has no constructor, so both start at their
 * defaults.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    internal class KeyValueRpc_IdObject
    {
        private EntityId _key;
        private object _value;

        public EntityId Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public object Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Returns null when Value is null or not a string, such as a boxed number.
        /// </summary>
        public override string ToString()
        {
            return Value as string;
        }
    }
}
