/*
 * Pairs a BimBuildingId with an untyped value; ToString returns that value only when it is a
 * string, otherwise null.
 */
using System;

namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    internal class KeyValueRpc_IdObject
    {
        public BimBuildingId Key { get; set; }

        public object Value { get; set; }

        public override String ToString()
        {
            return Value as String;
        }
    }
}
