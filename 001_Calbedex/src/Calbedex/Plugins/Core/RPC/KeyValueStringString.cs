/*
 * Holds a string key and a string value, like KeyValueShared, with plain pass-through accessors
 * and no validation.
 */
using Calbedex.Plugins.Core;

namespace Calbedex.Plugins.Core.RPC
{
    public class KeyValueStringString
    {
        private string _key;
        public string Key { get { return _key; } set { _key = value; } }
        private string _value;
        public string Value { get { return _value; } set { _value = value; } }
    }
}
