/*
 * Describes a building view by two integer IDs, a name, a cache path and a tag string.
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
        /// <summary>
        /// Only this member is flagged as not required for serialization.
        /// </summary>
        [DataMember(IsRequired = false)] public string Tag { get; set; }
    }
}
