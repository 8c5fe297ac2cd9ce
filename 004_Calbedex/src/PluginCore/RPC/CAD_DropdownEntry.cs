/*
 * One dropdown choice: a nullable key plus its display, detail and identifier text.
 */
namespace PluginCore.RPC
{
    public class CAD_DropdownEntry
    {
        public int? Key { get; set; }
        public string DisplayValue { get; set; }
        public string Details { get; set; }
        public string Id { get; set; }
    }
}
