/*
 * Pairs an integer key with a string value.
 */
namespace PluginCore.RPC
{
    public class KeyValueIntString
    {
        public int Key { get; set; }
        public string Value { get; set; }
    }
}
