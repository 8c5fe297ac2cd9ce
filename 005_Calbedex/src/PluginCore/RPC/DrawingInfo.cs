/*
 * Carries one drawing's identity, level link, name, number, mapping flag, placement vectors,
 * discipline labels, type and optional scale, with no behaviour of its own. Every property passes
 * straight through to its field, so values are stored exactly as given, with no validation or
 * conversion.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace PluginCore.RPC
{
    public class DrawingInfo
    {
		private string extID;
		private string levelId;
		private string name;
		private string no;
		/// <summary>
		/// A bool, so a drawing with no value set reads as not mapped.
		/// </summary>
		private bool mapped;
        /// <summary>
        /// Nullable, so a missing elevation stays distinct from an elevation of 0.
        /// </summary>
        private double? origEl;
		/// <summary>
		/// Origin, UVec and VVec are separate vector objects, and each stays null until it is
		/// assigned.
		/// </summary>
		private DrawingInfoVec3 origin;
        private DrawingInfoVec3 uv;
        private DrawingInfoVec3 vv;
        private string discip;
		private string subdis;
		/// <summary>
		/// Not nullable, so an unset type reads as the enum's zero value.
		/// </summary>
		private DrawingTypeEnum type;
        [DataMember(IsRequired = false)]
        public double? Scale { get; set; }
		public string ExternalID { get => extID; set => extID = value; }
        public string LevelExternalID { get => levelId; set => levelId = value; }
        public string Name { get => name; set => name = value; }
        public string DrawingNumber { get => no; set => no = value; }
        public bool Mapped { get => mapped; set => mapped = value; }
        public double? OriginalElevation { get => origEl; set => origEl = value; }
        public DrawingInfoVec3 Origin { get => origin; set => origin = value; }
        public DrawingInfoVec3 UVec { get => uv; set => uv = value; }
        public DrawingInfoVec3 VVec { get => vv; set => vv = value; }
        public string Discipline { get => discip; set => discip = value; }
        public string SubDiscipline { get => subdis; set => subdis = value; }
        public DrawingTypeEnum Type { get => type; set => type = value; }
    }
}
