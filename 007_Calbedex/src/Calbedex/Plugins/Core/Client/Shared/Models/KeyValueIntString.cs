namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    /// <summary>
    /// Represents a key value pair of <see cref="int" />, <see cref="string" /> that can be used on ComboBox
    /// </summary>
    /// <seealso cref="KeyValueRpc_IdString" />
    public class KeyValueIntString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueIntString"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public KeyValueIntString(int key, string value)
        {
            // Arguments are stored unchecked, so Value may be null. This has the same shape as
            // KeyValueRpc_IdString but with an int key.
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public int Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }
}
