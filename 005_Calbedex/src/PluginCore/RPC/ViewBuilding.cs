/*
 * Holds a building's two integer IDs, a name, a cache path and an optional tag, all as plain
 * settable properties with no validation.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace PluginCore.RPC
{
    public class ViewBuilding
    {
        public int BuildingID { get; set; }

        public int BaseID { get; set; }
        public string Name { get; set; }

        public string CachePath { get; set; }

        // Optional properties
        [DataMember(IsRequired = false)]
        public string Tag { get; set; }
    }
}
