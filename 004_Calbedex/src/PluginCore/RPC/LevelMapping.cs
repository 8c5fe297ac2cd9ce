/*
 * Pairs view levels with elevation mappings; both lists start out null.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
	public class LevelMapping
	{
		public List<ViewLevel> Levels { get; set; }
		public List<ResponseLevelsElevationMapping> ElevationMappings { get; set; }
	}
}
