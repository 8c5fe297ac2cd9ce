/*
 * Pairs a BuildingBaseId key with any value; ToString gives the value only when it is a string,
 * otherwise null.
 */
namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    internal class KeyValueRpc_IdObject
    {
        public BuildingBaseId Key { get; set; }

        public object Value { get; set; }

        public override string ToString()
        {
            return Value as string;
        }
    }
}
