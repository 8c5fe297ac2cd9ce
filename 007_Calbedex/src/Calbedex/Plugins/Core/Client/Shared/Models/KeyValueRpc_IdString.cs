namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    /// <summary>
    /// Represents a key value pair of <see cref="EntityId" />, <see cref="string" /> that can be used on ComboBox
    /// </summary>
    /// <seealso cref="KeyValueIntString" />
    public class KeyValueRpc_IdString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueRpc_IdString"/> class.
        /// </summary>
        /// <param name="rpcId">The Rpc_Id key.</param>
        /// <param name="value">The value.</param>
        public KeyValueRpc_IdString(EntityId rpcId, string value)
        {
            // The EntityId is stored as given, with no check that it is set. Key holds the
            // identifier and Value the text, matching the layout of KeyValueIntString.
            Key = rpcId;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>
        /// The key.
        /// </value>
        public EntityId Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public string Value { get; set; }
    }
}
