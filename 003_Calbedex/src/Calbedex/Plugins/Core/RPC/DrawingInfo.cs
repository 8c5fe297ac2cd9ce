/*
 * Describes one drawing as settable properties: IDs, a LevelExternalID link to its level, name and
 * number, a mapping flag, placement vectors, discipline and type.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class DrawingInfo
    {
        public string ExternalID { get; set; }

        public string LevelExternalID { get; set; }

        public string Name { get; set; }

        public string DrawingNumber { get; set; }

        public bool Mapped { get; set; }

        public double? OriginalElevation { get; set; }

        public DrawingInfoVec3 Origin { get; set; }

        public DrawingInfoVec3 UVec { get; set; }

        public DrawingInfoVec3 VVec { get; set; }

        public string Discipline { get; set; }

        public string SubDiscipline { get; set; }

        public DrawingTypeEnum Type { get; set; }

        /// <summary>
        /// Scale is marked not required for serialization and, being nullable, stays null when no
        /// value is set.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public double? Scale { get; set; }
    }
}
