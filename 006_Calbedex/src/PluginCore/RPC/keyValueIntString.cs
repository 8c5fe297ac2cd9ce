/*
 * An integer key paired with a string value; the key reads 0 until set.
 */
namespace PluginCore.RPC
{
	public class KeyValueIntString
	{
		private int key;

		private string value;

		public int Key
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
