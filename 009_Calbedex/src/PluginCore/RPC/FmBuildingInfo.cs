/*
 * Holds descriptive text fields for one building plus its master ID; BimBuildingBaseId is
 * nullable, so it can be absent.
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
