/*
 * A mutable string key and string value pair, used here as metadata entries on photos and location
 * images.
 */
namespace PluginCore.RPC
{
	public class KeyValueShared
	{
		private string key;

		private string value;

		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
	}
}
