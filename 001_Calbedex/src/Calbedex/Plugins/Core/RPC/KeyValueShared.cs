/*
 * Carries one string key and one string value, both null until set; PostLocationImage keeps a list
 * of these as its metadata.
 */
using Calbedex.Plugins.Core;

namespace Calbedex.Plugins.Core.RPC
{
    public class KeyValueShared
    {
        private string _key;
        public string Key { get { return _key; } set { _key = value; } }
        private string _value;
        public string Value { get { return _value; } set { _value = value; } }
    }
}
