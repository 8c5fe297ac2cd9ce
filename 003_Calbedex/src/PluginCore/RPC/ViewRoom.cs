/*
 * Plain data pairing a room name with its unique string identifier, without logic.
 */
namespace PluginCore.RPC
{
    public class ViewRoom
    {
        public string Name { get; set; }
        public string UniqueID { get; set; }
    }
}
