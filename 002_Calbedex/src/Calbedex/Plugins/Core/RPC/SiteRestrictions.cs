/*
 * Holds limits and current counts for building polygons and drawings, plus three feature flags.
 * Values are stored exactly as they are set.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class SiteRestrictions
	{
		/// <summary>
		/// Pairs with UsedBuildingPolygons, but the class never checks that the used count stays at
		/// or below this limit.
		/// </summary>
		public int MaxBuildingPolygons
		{
			get
			{
				return this._maxBuildingPolygons;
			}
			set
			{
				this._maxBuildingPolygons = value;
			}
		}

		public int UsedBuildingPolygons
		{
			get
			{
				return this._usedBuildingPolygons;
			}
			set
			{
				this._usedBuildingPolygons = value;
			}
		}

		/// <summary>
		/// Pairs with UsedDrawings. For example, a limit of 10 with 10 used is stored as is, and no
		/// remaining count is derived.
		/// </summary>
		public int MaxDrawings
		{
			get
			{
				return this._maxDrawings;
			}
			set
			{
				this._maxDrawings = value;
			}
		}

		public int UsedDrawings
		{
			get
			{
				return this._usedDrawings;
			}
			set
			{
				this._usedDrawings = value;
			}
		}

		public bool HasElements
		{
			get
			{
				return this._hasElements;
			}
			set
			{
				this._hasElements = value;
			}
		}

		public bool Surroundings
		{
			get
			{
				return this._surroundings;
			}
			set
			{
				this._surroundings = value;
			}
		}

		/// <summary>
		/// Marked not required; if never set, it stays false.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool LevelsAllowed
		{
			get
			{
				return this._levelsAllowed;
			}
			set
			{
				this._levelsAllowed = value;
			}
		}

		private int _maxBuildingPolygons;

		private int _usedBuildingPolygons;

		private int _maxDrawings;

		private int _usedDrawings;

		private bool _hasElements;

		private bool _surroundings;

		private bool _levelsAllowed;
	}
}
