/*
 * Pairs an RPC_ID key with a string value.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class KeyValueRPC_IDString
    {
        public RPC_ID Key { get; set; }

        public string Value { get; set; }
    }
}
