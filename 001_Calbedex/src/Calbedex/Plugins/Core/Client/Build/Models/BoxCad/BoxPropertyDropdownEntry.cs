/*
 * One option in a BoxPropertyDropdown: a key, the text to show, details, an id, and a flag that
 * marks the option as disabled.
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

        public string Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public string DisplayValue
        {
            get { return _displayValue; }
            set { _displayValue = value; }
        }

        public string Details
        {
            get { return _details; }
            set { _details = value; }
        }

        public string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Only stored. Nothing here stops a disabled entry from being assigned as the dropdown's
        /// SelectedEntry.
        /// </summary>
        public bool IsDisabled
        {
            get => _isDisabled;
            set => _isDisabled = value;
        }
    }
}
