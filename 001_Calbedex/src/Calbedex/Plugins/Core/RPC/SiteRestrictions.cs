/*
 * Holds a site's limits and usage: maximum and used counts for building polygons and drawings,
 * plus flags for elements, surroundings and levels.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class SiteRestrictions
    {
        /// <summary>
        /// Limits and usage are separate plain ints; nothing here keeps used at or below max, so
        /// callers compare them, e.g. MaxDrawings 10 and UsedDrawings 10 leaves 0.
        /// </summary>
        private int _maxBuildingPolygons;
        private int _usedBuildingPolygons;
        private int _maxDrawings;
        private int _usedDrawings;
        private bool _hasElements;
        private bool _surroundings;
        private bool _levelsAllowed;
        public int MaxBuildingPolygons { get { return _maxBuildingPolygons; } set { _maxBuildingPolygons = value; } }
        public int UsedBuildingPolygons { get { return _usedBuildingPolygons; } set { _usedBuildingPolygons = value; } }
        public int MaxDrawings { get { return _maxDrawings; } set { _maxDrawings = value; } }
        public int UsedDrawings { get { return _usedDrawings; } set { _usedDrawings = value; } }
        public bool HasElements { get { return _hasElements; } set { _hasElements = value; } }
        public bool Surroundings { get { return _surroundings; } set { _surroundings = value; } }
        /// <summary>
        /// Optional member; when a payload leaves it out it stays false.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public bool LevelsAllowed { get { return _levelsAllowed; } set { _levelsAllowed = value; } }
    }
}
