namespace Calbedex.Plugins.Core.Client.Shared.Models
{
	/// <summary>
    /// An dictionary entry where key is a boolean and value is a number
    /// </summary>
    public class KeyValueBooleanNumber
	{
		/// <summary>
		/// Pairs a flag with a number. Both properties stay settable after construction.
		/// </summary>
		public KeyValueBooleanNumber(bool key, int value)
		{
			Key = key;
			Value = value;
		}

		/// <summary>
		/// The Key
		/// </summary>
		public bool Key { get; set; }

        /// <summary>
        /// The Value
        /// </summary>
        public int Value { get; set; }
	}
}
