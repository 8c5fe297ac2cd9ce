namespace Calbedex.Plugins.Core.Client.Shared.Models
{
    /// <summary>
    /// An dictionary entry where key is a integer and value is a string
    /// </summary>
    public class KeyValueIntString
    {
        /// <summary>
        /// The value is stored as given, null included. Both properties stay writable after
        /// construction.
        /// </summary>
        public KeyValueIntString(int key, string value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// The Key
        /// </summary>
        public int Key { get; set; }

        /// <summary>
        /// The Value
        /// </summary>
        public string Value { get; set; }
    }
}
