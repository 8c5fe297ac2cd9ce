namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    /// <summary>
    /// Represents a key value pair of string and string that can be used on ComboBox
    /// </summary>
    public class KeyValueStringString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueStringString"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public KeyValueStringString(string key, string value)
        {
            // Both strings are stored as given, so null or empty keys are accepted, and duplicate
            // keys across instances are not detected.
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }
}
