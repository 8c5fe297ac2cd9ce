namespace Calbedex.Plugins.Core.Client.Shared.Models
{
	/// <summary>
	/// An dictionary entry where key is an entity id and value is an object or string
	/// </summary>
	internal class KeyValueRpc_IdObject
	{
		/// <summary>
		/// The Key
		/// </summary>
		public EntityId Key { get; set; }

		/// <summary>
		/// The Value
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// Returns null whenever Value is not a string, so callers of ToString must handle null.
		/// </summary>
		public override string ToString()
		{
			return Value as string;
		}
	}
}
