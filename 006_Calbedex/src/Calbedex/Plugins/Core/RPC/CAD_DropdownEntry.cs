namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Hold the key-value pair for the dropdown entry
    /// </summary>
    public class CAD_DropdownEntry
    {
        /// <summary>
        /// A key for an option of the dropdown entry.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The text/value of the selected dropdown. Generally used as display value.
        /// </summary>
        public string DisplayValue { get; set; }

        /// <summary>
        /// Optional additional information about the option
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// MasterId for the Dropdown/PropertyDefinitionItem. this is the value saved in Calbedex Box
        /// </summary>
        public string Id { get; set; }
    }
}
