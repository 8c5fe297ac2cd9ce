using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Usage limits of a site. The plain ints default to 0 when absent, so a missing Max value
    /// reads as no allowance rather than as unlimited.
    /// </summary>
    public class SiteRestrictions
    {
        int maxBuildingPolygons;
        int usedBuildingPolygons;
        int maxDrawings;
        int usedDrawings;
        bool hasElements;
        bool surroundings;
        bool levelsAllowed;

        /// <summary>
        /// Maximum Building Polygons
        /// </summary>
        public int MaxBuildingPolygons
        {
            get { return maxBuildingPolygons; }
            set { maxBuildingPolygons = value; }
        }

        /// <summary>
        /// Building Polygons used
        /// </summary>
        public int UsedBuildingPolygons
        {
            get { return usedBuildingPolygons; }
            set { usedBuildingPolygons = value; }
        }

        /// <summary>
        /// Max amount of drawings which can be created
        /// </summary>
        public int MaxDrawings
        {
            get { return maxDrawings; }
            set { maxDrawings = value; }
        }

        /// <summary>
        /// Number of drawings created
        /// </summary>
        public int UsedDrawings
        {
            get { return usedDrawings; }
            set { usedDrawings = value; }
        }

        /// <summary>
        /// Whether the site has elements
        /// </summary>
        public bool HasElements
        {
            get { return hasElements; }
            set { hasElements = value; }
        }

        /// <summary>
        /// Whether site has 'Surroundings'
        /// </summary>
        public bool Surroundings
        {
            get { return surroundings; }
            set { surroundings = value; }
        }

        /// <summary>
        /// Optional member. Older payloads without it leave LevelsAllowed false.
        /// </summary>
        [DataMember(IsRequired=false)]
        public bool LevelsAllowed
        {
            get => levelsAllowed;
            set => levelsAllowed = value;
        }

    }
}
