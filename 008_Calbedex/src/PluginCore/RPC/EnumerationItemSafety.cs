/*
 * Holds a key/value entry tagged with a SeverityEnum level and an int ParentID; ParentID is
 * non-nullable, so an entry that never had it set reads 0.
 */
namespace PluginCore.RPC
{
	public class EnumerationItemSafety
	{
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
			// this. selects the field, since a bare value = value would leave the field untouched.
			set
			{
				this.value = value;
			}
		}

		public SeverityEnum SeverityLevel
		{
			get
			{
				return this.severityLevel;
			}
			set
			{
				this.severityLevel = value;
			}
		}

		public int ParentID
		{
			get
			{
				return this.parentID;
			}
			set
			{
				this.parentID = value;
			}
		}

		private string key;

		private string value;

		private SeverityEnum severityLevel;

		private int parentID;
	}
}
