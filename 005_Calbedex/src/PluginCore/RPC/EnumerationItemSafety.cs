/*
 * Key/value entry with a severity level and a parent ID; both are non-nullable, so when unset they
 * read as the enum's zero value and 0.
 */
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace PluginCore.RPC
{
	public class EnumerationItemSafety
	{
		private string key;
		private string val;
		private SeverityEnum severity;
		private int parentId;
		public string Key { get => key; set => key = value; }
		public string Value { get => val; set => val = value; }
		public SeverityEnum SeverityLevel { get => severity; set => severity = value; }
		public int ParentID { get => parentId; set => parentId = value; }
	}
}
