/*
 * Pairs a room name with a unique identifier string and has no behavior.
 */
namespace PluginCore.RPC
{
    public class ViewRoom
    {
        public string Name { get; set; }
        public string UniqueID { get; set; }
    }
}
