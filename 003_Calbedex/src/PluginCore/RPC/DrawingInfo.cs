/*
 * Holds the description of one drawing as a plain data object: identifiers, name and number,
 * discipline, type, an optional elevation and scale, and a placement given by an origin point and
 * two direction vectors held as DrawingInfoVec3. Every property reads and writes only its own
 * private field with no checks, so nulls and unset values pass through as given.
 */
using PluginCore.RPC;
 using System;
using System.Linq;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class DrawingInfo
    {
        private string externalIDBacking;
        private string levelExternalIDBacking;
        private string nameBacking;
        private string drawingNumberBacking;
        private bool mappedBacking;
        /// <summary>
        /// Nullable, so a drawing can have no elevation; null is kept rather than turned into zero.
        /// </summary>
        private double? originalElevationBacking;
        /// <summary>
        /// The origin and both vectors stay null until set, and the setters store the given
        /// reference, so one DrawingInfoVec3 assigned to two drawings is shared.
        /// </summary>
        private DrawingInfoVec3 originBacking;
        private DrawingInfoVec3 uVecBacking;
        private DrawingInfoVec3 vVecBacking;
        private string disciplineBacking;
        private string subDisciplineBacking;
        private DrawingTypeEnum typeBacking;
        private double? scaleBacking;

        ///<summary>ID from SQL</summary>
        public string ExternalID { get { return externalIDBacking; } set { externalIDBacking = value; } }
        public string LevelExternalID { get { return levelExternalIDBacking; } set { levelExternalIDBacking = value; } }
        public string Name { get { return nameBacking; } set { nameBacking = value; } }
        public string DrawingNumber { get { return drawingNumberBacking; } set { drawingNumberBacking = value; } }
        public bool Mapped { get { return mappedBacking; } set { mappedBacking = value; } }
        public double? OriginalElevation { get { return originalElevationBacking; } set { originalElevationBacking = value; } }
        public DrawingInfoVec3 Origin { get { return originBacking; } set { originBacking = value; } }
        public DrawingInfoVec3 UVec { get { return uVecBacking; } set { uVecBacking = value; } }
        public DrawingInfoVec3 VVec { get { return vVecBacking; } set { vVecBacking = value; } }
        public string Discipline { get { return disciplineBacking; } set { disciplineBacking = value; } }
        public string SubDiscipline { get { return subDisciplineBacking; } set { subDisciplineBacking = value; } }
        public DrawingTypeEnum Type { get { return typeBacking; } set { typeBacking = value; } }
        [DataMember(IsRequired = false)]
        public double? Scale { get { return scaleBacking; } set { scaleBacking = value; } }

    }
    /// <summary>
    /// A class, not a struct: each coordinate starts at 0, and a change through any reference is
    /// seen by every holder.
    /// </summary>
    public class DrawingInfoVec3
    {
        private double xBacking;
        private double yBacking;
        private double zBacking;

        public double X { get { return xBacking; } set { xBacking = value; } }
        public double Y { get { return yBacking; } set { yBacking = value; } }
        public double Z { get { return zBacking; } set { zBacking = value; } }

    }
}
