/*
 * BimBuildingId-keyed value; ToString gives the value when a string, otherwise null.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    internal class KeyValueRpc_IdObject
    {
        public BimBuildingId Key { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return Value as string;
        }
    }
}
