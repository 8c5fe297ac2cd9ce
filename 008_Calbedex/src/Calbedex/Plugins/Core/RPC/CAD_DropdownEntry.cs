/*
 * Describes one dropdown choice with a key, display text, details and an Id. Key and Id are
 * separate strings and are not tied together here.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_DropdownEntry
    {
        private string _Key;
        private string _DisplayValue;
        private string _Details;
        private string _Id;

        public string Key { get { return (_Key); } set { _Key = value; } }
        public string DisplayValue { get { return (_DisplayValue); } set { _DisplayValue = value; } }
        public string Details { get { return (_Details); } set { _Details = value; } }
        public string Id { get { return (_Id); } set { _Id = value; } }
    }
}
