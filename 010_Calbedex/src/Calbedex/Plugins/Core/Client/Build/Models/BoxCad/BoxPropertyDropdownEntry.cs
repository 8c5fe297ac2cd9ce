namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    /// <summary>
    /// Plain data holder. Nothing here enforces the non-empty Key rule, so whoever builds entries
    /// must ensure it.
    /// </summary>
    public class BoxPropertyDropdownEntry
    {
        /// <summary>
        /// The technical key of the entry. Must be a non-empty string.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The display value for the entry
        /// </summary>
        public string DisplayValue { get; set; }

        /// <summary>
        /// Details of the entry, used for showing a tooltip in the javascript.
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Primarily used for selecting the dropdown entry when overriding an existing comment or issue.
        /// It can also used to help with dependency tracking by both merging and splitting comment stamps,
        /// when performing project migrations.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Determines whether an entry should be disabled (grayed out) in the dropdown.
        /// Used when the user isn't allowed to select the entry.
        /// </summary>
        public bool IsDisabled { get; set; }
    }
}
