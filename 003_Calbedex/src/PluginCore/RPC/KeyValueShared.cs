/*
 * Pairs a string key with a string value; lists of these serve as metadata entries.
 */
namespace PluginCore.RPC
{
    public class KeyValueShared
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
