/*
 * Holds paired maximum and used counts for building polygons and drawings plus feature flags;
 * nothing here compares them.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class SiteRestrictions
    {
        public int MaxBuildingPolygons { get; set; }
        public int UsedBuildingPolygons { get; set; }
        public int MaxDrawings { get; set; }
        public int UsedDrawings { get; set; }
        public bool HasElements { get; set; }
        public bool Surroundings { get; set; }

        /// <summary>
        /// Flagged as not required for data contract serialization.
        /// </summary>
        [DataMember(IsRequired = false)] public bool LevelsAllowed { get; set; }
    }
}
