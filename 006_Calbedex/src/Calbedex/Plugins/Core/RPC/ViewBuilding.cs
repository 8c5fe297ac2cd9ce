/*
 * Carries a building's two integer identifiers, name, cache path and an optional tag across the
 * RPC layer.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewBuilding
    {
        public int BuildingID { get; set; }
        public int BaseID { get; set; }
        public string Name { get; set; }
        public string CachePath { get; set; }
        [DataMember(IsRequired = false)]
        public string Tag { get; set; }
    }
}
