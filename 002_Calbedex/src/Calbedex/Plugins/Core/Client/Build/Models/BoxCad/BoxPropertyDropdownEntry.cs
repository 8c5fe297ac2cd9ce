/*
 * Plain data holder for one dropdown choice: a key, display text, details, an id and a disabled
 * flag.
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
