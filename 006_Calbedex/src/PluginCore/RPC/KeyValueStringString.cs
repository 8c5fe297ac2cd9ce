/*
 * A string key paired with a string value; neither is checked, so either can be null or empty.
 */
namespace PluginCore.RPC
{
	public class KeyValueStringString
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
