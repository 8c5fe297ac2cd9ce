namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    /// <summary>
    /// Represents a key value pair of boolean and number that can be used on ComboBox
    /// </summary>
    public class KeyValueBooleanNumber
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueBooleanNumber"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public KeyValueBooleanNumber(bool key, int value)
        {
            // The constructor only copies its arguments and validates nothing. Both properties
            // stay writable after construction, so an item can be changed in place.
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public bool Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public int Value { get; set; }
    }
}
