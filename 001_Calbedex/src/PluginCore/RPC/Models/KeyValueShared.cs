/*
 * Plain string key-value pair, used in the image metadata lists.
 */
namespace PluginCore.RPC.Models
{
    public class KeyValueShared
    {
        public string Key;
        public string Value;
    }
}
