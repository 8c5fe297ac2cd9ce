/*
 * A mutable pair of an EntityId and an object value. It has no constructor taking arguments,
 * unlike the other pairs.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    class KeyValueRpc_IdObject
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
        /// Returns null whenever Value is not a string, for example when Value holds 5.
        /// </summary>
        public override string ToString()
        {
            return Value as string;
        }
    }
}
