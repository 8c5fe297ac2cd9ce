/*
 * Plain data holder for one dropdown choice: a key, the text to show, extra details, an id and a
 * disabled flag.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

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
