/*
 * Describes a site's limits as paired maximum and used counts for building polygons and drawings,
 * plus three feature flags. Values are stored as given, with no relation enforced between a used
 * count and its maximum, for example used 6 against max 5.
 */
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC{
	public class SiteRestrictions {
		private int maxBuildingPolygons;
		private int usedBuildingPolygons;
		private int maxDrawings;
		private int usedDrawings;
		private bool hasElements;
		private bool surroundings;
		private bool levelsAllowed;
		public int MaxBuildingPolygons {
			get {
				return maxBuildingPolygons;
			}
			set {
				maxBuildingPolygons = value;
			}
		}
		public int UsedBuildingPolygons {
			get {
				return usedBuildingPolygons;
			}
			set {
				usedBuildingPolygons = value;
			}
		}
		public int MaxDrawings {
			get {
				return maxDrawings;
			}
			set {
				maxDrawings = value;
			}
		}
		public int UsedDrawings {
			get {
				return usedDrawings;
			}
			set {
				usedDrawings = value;
			}
		}
		public bool HasElements {
			get {
				return hasElements;
			}
			set {
				hasElements = value;
			}
		}
		public bool Surroundings {
			get {
				return surroundings;
			}
			set {
				surroundings = value;
			}
		}
		/// <summary>
		/// Optional; when a payload omits it, LevelsAllowed stays false, the bool default.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool LevelsAllowed {
			get {
				return levelsAllowed;
			}
			set {
				levelsAllowed = value;
			}
		}
	}
}
