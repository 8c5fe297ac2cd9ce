/*
 * Identifies an element by its IFC GUID and by a separate unique ID string.
 */
namespace PluginCore.RPC.Models
{
    public class Component
    {
        public string IfcGuid;
        public string UniqueID;
    }
}
