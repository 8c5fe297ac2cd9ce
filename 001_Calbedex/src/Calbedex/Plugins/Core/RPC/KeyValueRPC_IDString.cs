/*
 * Holds one pair of an RPC_ID key and a string value; both setters accept any value without
 * checks.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class KeyValueRPC_IDString
    {
        private RPC_ID _key;
        public RPC_ID Key { get { return _key; } set { _key = value; } }
        private string _value;
        public string Value { get { return _value; } set { _value = value; } }
    }
}
