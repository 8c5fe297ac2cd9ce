/*
 * Plain key–value pair with string key and string value.
 */
namespace PluginCore.RPC
{
    public class KeyValueShared
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
