namespace Calbedex.Plugins.Core.Client.Shared.Models
{
	/// <summary>
    /// An dictionary entry where key is a string and value is a string
    /// </summary>
    public class KeyValueStringString
    {
        /// <summary>
        /// Either argument may be null. Nothing here checks it, and duplicate keys across instances
        /// are not prevented.
        /// </summary>
        public KeyValueStringString(string key, string value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// The Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The Value
        /// </summary>
        public string Value { get; set; }
    }
}
