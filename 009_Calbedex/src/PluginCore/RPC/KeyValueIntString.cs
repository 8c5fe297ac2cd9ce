/*
 * Plain key–value pair with an int key and a string value.
 */
namespace PluginCore.RPC
{
    public class KeyValueIntString
    {
        public int Key { get; set; }

        public string Value { get; set; }
    }
}
