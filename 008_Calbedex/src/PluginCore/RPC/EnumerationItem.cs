/*
 * Holds one key/value entry with a description and a nullable extra object ID, all as unchecked
 * get/set pairs.
 */
namespace PluginCore.RPC
{
	public class EnumerationItem
	{
		public int? ExtraObjectID
		{
			get
			{
				return this.extraObjectID;
			}
			set
			{
				this.extraObjectID = value;
			}
		}

		public string Key
		{
			get
			{
				return this.key;
			}
			set
			{
				this.key = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			// The field is also named value, so this. is needed; without it the setter would
			// assign its own parameter to itself.
			set
			{
				this.value = value;
			}
		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		private int? extraObjectID;

		private string key;

		private string value;

		private string description;
	}
}
