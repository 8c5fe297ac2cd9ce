/*
 * Carries one string key paired with one string value, both settable.
 */
using Newtonsoft.Json;

namespace PluginCore.RPC
{
    public class KeyValueShared
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

}
