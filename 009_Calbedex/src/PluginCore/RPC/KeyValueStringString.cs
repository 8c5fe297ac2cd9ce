/*
 * Plain key–value pair with a string key and string value.
 */
namespace PluginCore.RPC
{
    public class KeyValueStringString
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
