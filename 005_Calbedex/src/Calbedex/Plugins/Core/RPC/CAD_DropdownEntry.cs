/*
 * One dropdown option, with a key, display text, detail text and a string ID.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_DropdownEntry
    {
        public string Key { get; set; }
        public string DisplayValue { get; set; }
        public string Details { get; set; }
        public string Id { get; set; }
    }
}
