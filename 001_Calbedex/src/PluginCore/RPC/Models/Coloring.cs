/*
 * Pairs an element's IFC GUID with a color held as a string.
 */
namespace PluginCore.RPC.Models
{
    public class Coloring
    {
        public string IfcGuid;
        public string Color;
    }
}
