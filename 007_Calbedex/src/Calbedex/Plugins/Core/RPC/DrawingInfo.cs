/*
 * Describes one drawing: its identifiers, name, number, discipline and type, and its placement as
 * an origin with two direction vectors, plus an optional elevation and scale.
 */
using System;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class DrawingInfo
	{
		public string ExternalID { get; set; }

		public string LevelExternalID { get; set; }

		public string Name { get; set; }

		public string DrawingNumber { get; set; }

		public bool Mapped { get; set; }

		/// <summary>
		/// Nullable, so an unknown elevation stays distinct from zero.
		/// </summary>
		public double? OriginalElevation { get; set; }

		public DrawingInfoVec3 Origin { get; set; }

		public DrawingInfoVec3 UVec { get; set; }

		public DrawingInfoVec3 VVec { get; set; }

		public string Discipline { get; set; }

		public string SubDiscipline { get; set; }

		public DrawingTypeEnum Type { get; set; }

		[DataMember(IsRequired = false)]
		public double? Scale { get; set; }
	}
}
