/*
 * Mutable pair of a BimBuildingId key and a string value; the constructor stores rpcId as Key.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueRpc_IdString
    {
        public KeyValueRpc_IdString(BimBuildingId rpcId, string value)
        {
            Key = rpcId;
            Value = value;
        }

        public BimBuildingId Key { get; set; }

        public string Value { get; set; }
    }
}
