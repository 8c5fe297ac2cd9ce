/*
 * One dropdown choice: key, display text, details, id and a flag marking it disabled.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxPropertyDropdownEntry
    {
        public string Key { get; set; }
        public string DisplayValue { get; set; }
        public string Details { get; set; }
        public string Id { get; set; }
        public bool IsDisabled { get; set; }
    }
}
