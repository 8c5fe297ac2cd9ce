/*
 * One dropdown entry: a nullable key, display text, details and a string id.
 */
namespace PluginCore.RPC
{
    public class CAD_DropdownEntry
    {
        #region Get|Set
        public int? Key { get; set; } 
        public string DisplayValue { get; set; } 
        public string Details { get; set; } 
        public string Id { get; set; }
        #endregion
    }
}
