/*
 * Pairs a BuildingBaseId key with a string value; the constructor sets both, and both stay
 * settable afterwards.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueRpc_IdString
    {
        public KeyValueRpc_IdString(BuildingBaseId rpcId, string value)
        {
            Key = rpcId;
            Value = value;
        }

        public BuildingBaseId Key { get; set; }

        public string Value { get; set; }
    }
}
