/*
 * Describes a building for viewing: building id, base id, name, cache path and an optional Tag
 * string.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ViewBuilding
    {
        public int BuildingID { get; set; }

        public int BaseID { get; set; }

        public string Name { get; set; }

        public string CachePath { get; set; }

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string Tag { get; set; }
    }
}
