/*
 * Holds one building's text fields and master ID; the BIM building base ID is nullable, so it may
 * be missing.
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
