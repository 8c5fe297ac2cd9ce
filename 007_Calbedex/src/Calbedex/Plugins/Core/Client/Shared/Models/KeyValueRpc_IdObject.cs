namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    /// <summary>
    /// There is no constructor, so Key and Value keep their defaults until set.
    /// </summary>
    internal class KeyValueRpc_IdObject
    {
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
        public object Value { get; set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Only a string Value is shown; any other object, or null, yields null rather than
            // throwing.
            return Value as string;
        }
    }
}
