/*
 * Links one elevation value to one external ID, the element type of LevelMapping's
 * ElevationMappings list; both properties are plain field accessors.
 */
namespace Calbedex.Plugins.Core.RPC{
	public class ResponseLevelsElevationMapping {
		private double elevation;
		private string externalID;
		public double Elevation {
			get {
				return elevation;
			}
			set {
				elevation = value;
			}
		}
		public string ExternalID {
			get {
				return externalID;
			}
			set {
				externalID = value;
			}
		}
	}
}
