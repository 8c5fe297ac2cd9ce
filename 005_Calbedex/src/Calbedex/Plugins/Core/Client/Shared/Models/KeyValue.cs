namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    /// <summary>
    /// This is used to support tuple like usage when passing to wpf bind property
    /// </summary>
    public class KeyValueBooleanNumber
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueBooleanNumber" /> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public KeyValueBooleanNumber(bool key, int value)
        {
            // Both properties stay settable after construction, so a bound view can change them.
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

    /// <summary>
    /// This is used to support tuple like usage when passing to wpf bind property
    /// </summary>
    public class KeyValueIntString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueIntString"/> class.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public KeyValueIntString(int key, string value)
        {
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

    /// <summary>
    /// This is used to support tuple like usage when passing to wpf bind property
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
        /// The display string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null when Value is not a string, so a list bound to these objects shows an
            // empty item for that entry instead of the object type name.
            return Value as string;
        }
    }

    /// <summary>
    /// This is used to support tuple like usage when passing to wpf bind property
    /// </summary>
    public class KeyValueRpc_IdString
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueRpc_IdString"/> class.
        /// </summary>
        /// <param name="rpcId">The rpc identifier.</param>
        /// <param name="value">The value.</param>
        public KeyValueRpc_IdString(EntityId rpcId, string value)
        {
            // The parameter is named rpcId but is stored as Key like the other pairs.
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

    /// <summary>
    /// This is used to support tuple like usage when passing to wpf bind property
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
