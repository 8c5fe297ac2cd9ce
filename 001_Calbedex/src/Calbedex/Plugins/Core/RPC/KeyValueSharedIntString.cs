/*
 * Pairs an int key, zero until set, with a string value, null until set; neither setter validates
 * its input.
 */
using Calbedex.Plugins.Core;

namespace Calbedex.Plugins.Core.RPC
{
    public class KeyValueSharedIntString
    {
        private int _key;
        public int Key { get { return _key; } set { _key = value; } }
        private string _value;
        public string Value { get { return _value; } set { _value = value; } }
    }
}
