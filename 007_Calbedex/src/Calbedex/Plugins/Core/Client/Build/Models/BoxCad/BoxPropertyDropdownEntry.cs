using System.Text.Json.Serialization;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    /// <summary>
    /// Represents an entry on a BoxPropertyDropdown
    /// </summary>
    public class BoxPropertyDropdownEntry
    {
        /// <summary>
        /// Gets or sets the key.
        /// This is a internal key, if not set it will get the value of <see cref="DisplayValue"/>
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the display value.
        /// This is the value that gets visible on the dropdown
        /// </summary>
        public string DisplayValue { get; set; }

        /// <summary>
        /// Gets or sets the details.
        /// This is an auxiliar value with more details about the selected key, it is not
        /// visible on the dropdown but will show once an entry is selected
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Gets or sets the id.
        /// This is an internal property.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable].
        /// If true the user will not be able to select this entry
        /// </summary>
        public bool IsDisabled { get; set; }
    }
}
