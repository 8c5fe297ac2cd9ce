namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    /// <summary>
    /// Class representation of key/value type objects that can be used to populate dropdowns in box-cad propertyPanel
    /// </summary>
    public class BoxPropertyDropdownEntry
    {
        public string Key { get; set; }
        public string DisplayValue { get; set; }
        public string Details { get; set; }
        public string Id { get; set; }
        public bool IsDisabled { get; set; }
    }
}
