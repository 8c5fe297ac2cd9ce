/*
 * Pairs a list of view levels with a list of elevation mappings; both lists are null until
 * assigned, and the getters hand back the stored lists themselves.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC{
	public class LevelMapping {
		private List<ViewLevel> levels;
		private List<ResponseLevelsElevationMapping> elevationMappings;
		public List<ViewLevel> Levels {
			get {
				return levels;
			}
			set {
				levels = value;
			}
		}
		public List<ResponseLevelsElevationMapping> ElevationMappings {
			get {
				return elevationMappings;
			}
			set {
				elevationMappings = value;
			}
		}
	}
}
