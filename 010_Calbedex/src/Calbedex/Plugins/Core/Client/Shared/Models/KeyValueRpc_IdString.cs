namespace Calbedex.Plugins.Core.Client.Shared.Models
{
	/// <summary>
	/// An dictionary entry where key is an entity id and value is a string
	/// </summary>
	public class KeyValueRpc_IdString
	{
		/// <summary>
		/// Stores the entity id and text as given. Neither argument is checked for null.
		/// </summary>
		public KeyValueRpc_IdString(EntityId rpcId, string value)
		{
			Key = rpcId;
			Value = value;
		}

		/// <summary>
		/// The Key
		/// </summary>
		public EntityId Key { get; set; }

		/// <summary>
		/// The Value
		/// </summary>
		public string Value { get; set; }
	}
}
