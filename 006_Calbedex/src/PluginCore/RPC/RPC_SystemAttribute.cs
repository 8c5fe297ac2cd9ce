/*
 * Describes a system attribute by its target type, layer field, column, names used for matching,
 * and enumerated type.
 */
namespace PluginCore.RPC
{
	public class RPC_SystemAttribute
	{
		public string TargetType { get; set; }

		public int LayerFieldID { get; set; }

		public string MatchName { get; set; }

		public string ColumnName { get; set; }

		public string Name { get; set; }

		public RPC_SystemAttributeTypeEnum Type { get; set; }

		public string MatchedAttributeName { get; set; }
	}
}
