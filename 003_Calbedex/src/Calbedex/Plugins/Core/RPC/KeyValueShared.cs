/*
 * Pairs a string key with a string value.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class KeyValueShared
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
