/*
 * Mutable pair that holds a BimBuildingId key and a string value, both set through the
 * constructor.
 */
using System;

namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    public class KeyValueRpc_IdString
    {
        public KeyValueRpc_IdString(BimBuildingId rpcId, String value)
        {
            Key = rpcId;
            Value = value;
        }

        public BimBuildingId Key { get; set; }

        public String Value { get; set; }
    }
}
