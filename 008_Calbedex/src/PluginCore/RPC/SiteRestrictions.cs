/*
 * Carries paired limit and usage counts for building polygons and drawings, plus three on/off
 * flags, all as plain settable properties. Nothing here ties a Used value to its Max, so
 * UsedDrawings can exceed MaxDrawings without error.
 */
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class SiteRestrictions
    {
        private int _MaxBuildingPolygons;
        private int _UsedBuildingPolygons;
        private int _MaxDrawings;
        private int _UsedDrawings;
        private bool _HasElements;
        private bool _Surroundings;
        private bool _LevelsAllowed;
        public int MaxBuildingPolygons { get { return _MaxBuildingPolygons; } set { _MaxBuildingPolygons = value; } }
        public int UsedBuildingPolygons { get { return _UsedBuildingPolygons; } set { _UsedBuildingPolygons = value; } }
        public int MaxDrawings { get { return _MaxDrawings; } set { _MaxDrawings = value; } }
        public int UsedDrawings { get { return _UsedDrawings; } set { _UsedDrawings = value; } }
        public bool HasElements { get { return _HasElements; } set { _HasElements = value; } }
        public bool Surroundings { get { return _Surroundings; } set { _Surroundings = value; } }
        /// <summary>
        /// LevelsAllowed alone is declared an optional data member, so input that omits it leaves
        /// the field at its default of false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool LevelsAllowed { get { return _LevelsAllowed; } set { _LevelsAllowed = value; } }
    }
}
