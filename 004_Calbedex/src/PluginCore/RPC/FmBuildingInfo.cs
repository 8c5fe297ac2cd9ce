/*
 * Holds a building's descriptive strings and IDs; only BimBuildingBaseId can be null.
 */
namespace PluginCore.RPC
{
	public class FmBuildingInfo
	{
		public string Location { get; set; }
		public string Estate { get; set; }
		public string Name { get; set; }
		public string Address { get; set; }
		public int MasterId { get; set; }
		public int? BimBuildingBaseId { get; set; }
	}
}
