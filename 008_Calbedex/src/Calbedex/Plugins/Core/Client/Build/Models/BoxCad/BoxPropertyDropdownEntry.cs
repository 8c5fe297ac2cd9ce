/*
 * Describes one dropdown option: a key, a display text, details, an id and a disabled flag, which
 * is false until set. All members are plain read-write properties.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class BoxPropertyDropdownEntry
    {
        private string _key;
        private string _displayValue;
        private string _details;
        private string _id;
        private bool _isDisabled;

        public string Key { get => _key; set => _key = value; }
        public string DisplayValue { get => _displayValue; set => _displayValue = value; }
        public string Details { get => _details; set => _details = value; }
        public string Id { get => _id; set => _id = value; }
        public bool IsDisabled { get => _isDisabled; set => _isDisabled = value; }

    }
}
