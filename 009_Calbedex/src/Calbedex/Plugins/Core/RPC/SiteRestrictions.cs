/*
 * Site limits as max and used count pairs for building polygons and drawings, plus feature flags;
 * nothing here checks a used count against its max.
 */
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

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool LevelsAllowed { get; set; }
    }
}
