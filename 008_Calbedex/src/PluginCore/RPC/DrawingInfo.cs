/*
 * Describes one drawing as a data object: identifiers, name and number, discipline fields, a type,
 * a scale, and a placement given by an origin and two DrawingInfoVec3 vectors. Every member is an
 * independent get/set pair over a private field with no checks, so keeping the members consistent
 * is left to whoever fills the object.
 */
using System;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
	public class DrawingInfo
	{
		public string ExternalID
		{
			get
			{
				return this.externalID;
			}
			set
			{
				this.externalID = value;
			}
		}

		public string LevelExternalID
		{
			get
			{
				return this.levelExternalID;
			}
			set
			{
				this.levelExternalID = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string DrawingNumber
		{
			get
			{
				return this.drawingNumber;
			}
			set
			{
				this.drawingNumber = value;
			}
		}

		/// <summary>
		/// A plain bool, so an object that never had it set reads as false.
		/// </summary>
		public bool Mapped
		{
			get
			{
				return this.mapped;
			}
			set
			{
				this.mapped = value;
			}
		}

		/// <summary>
		/// Nullable, so a missing elevation stays null instead of reading as 0.
		/// </summary>
		public double? OriginalElevation
		{
			get
			{
				return this.originalElevation;
			}
			set
			{
				this.originalElevation = value;
			}
		}

		/// <summary>
		/// Origin, UVec and VVec hold references and start null; if one DrawingInfoVec3 instance is
		/// assigned to two of them, a later edit to it shows in both.
		/// </summary>
		public DrawingInfoVec3 Origin
		{
			get
			{
				return this.origin;
			}
			set
			{
				this.origin = value;
			}
		}

		public DrawingInfoVec3 UVec
		{
			get
			{
				return this.uVec;
			}
			set
			{
				this.uVec = value;
			}
		}

		public DrawingInfoVec3 VVec
		{
			get
			{
				return this.vVec;
			}
			set
			{
				this.vVec = value;
			}
		}

		public string Discipline
		{
			get
			{
				return this.discipline;
			}
			set
			{
				this.discipline = value;
			}
		}

		public string SubDiscipline
		{
			get
			{
				return this.subDiscipline;
			}
			set
			{
				this.subDiscipline = value;
			}
		}

		public DrawingTypeEnum Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// Scale is the only member marked optional, and it stays null when no value is supplied.
		/// </summary>
		[DataMember(IsRequired=false)]
		public double? Scale
		{
			get
			{
				return this.scale;
			}
			set
			{
				this.scale = value;
			}
		}

		private string externalID;

		private string levelExternalID;

		private string name;

		private string drawingNumber;

		private bool mapped;

		private double? originalElevation;

		private DrawingInfoVec3 origin;

		private DrawingInfoVec3 uVec;

		private DrawingInfoVec3 vVec;

		private string discipline;

		private string subDiscipline;

		private DrawingTypeEnum type;

		private double? scale;
	}
}
