namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    /// <summary>
    /// Dropdown property value: the selected key, the server key that identifies it, and the
    /// entries it can choose from.
    /// </summary>
    public class BoxPropertyDropdown
    {
        public string Value { get; set; }

        public string SelectedKey { get; set; }
        /// <summary>
        /// Property key value on the server identifying the dropdown value
        /// </summary>
        public string OriginalKey { get; set; }

        /// <summary>
        /// Set separately from SelectedKey, so the code here does not keep the two in step.
        /// </summary>
        public BoxPropertyDropdownEntry SelectedEntry { get; set; }

        public System.Collections.Generic.List<BoxPropertyDropdownEntry> Entries { get; set; }
    }
}
