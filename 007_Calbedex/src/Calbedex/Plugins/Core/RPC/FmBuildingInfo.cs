/*
 * Describes a building by location, estate, name and address; BimBuildingBaseId is nullable, so it
 * may be absent.
 */
namespace Calbedex.Plugins.Core.RPC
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
