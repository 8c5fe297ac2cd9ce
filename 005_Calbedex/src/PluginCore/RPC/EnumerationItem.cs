/*
 * Key/value entry with a description and an optional extra object ID, which is nullable so that
 * its absence stays distinct from 0.
 */
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace PluginCore.RPC
{
	public class EnumerationItem
	{
		private int? extraID;
		private string key;
		private string val;
		private string desc;
		public int? ExtraObjectID { get => extraID; set => extraID = value; }
		public string Key { get => key; set => key = value; }
		public string Value { get => val; set => val = value; }
		public string Description { get => desc; set => desc = value; }
	}
}
