/*
 * Pairs a string key with a boolean value in a mutable object; both properties read and write
 * their backing fields directly, so the key may be null or repeated across instances.
 */
namespace Calbedex.Plugins.Core.Shared.Models
{
    internal class KeyValueStringBool
    {
        private string _key;

        private bool _value;

        public string Key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        public bool Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this._value = value;
            }
        }
    }
}
