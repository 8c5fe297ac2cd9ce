/*
 * Pairs a list of view levels with a list of elevation mappings; both lists stay null until
 * assigned.
 */
using System.Collections.Generic;
using ViewLevel = Calbedex.Plugins.Core.RPC.ViewLevel;

namespace PluginCore.RPC
{
	public class LevelMapping
	{
		private List<ViewLevel> levels;

		private List<ResponseLevelsElevationMapping> elevationMappings;

		public List<ViewLevel> Levels
		{
			get
			{
				return levels;
			}
			set
			{
				levels = value;
			}
		}

		public List<ResponseLevelsElevationMapping> ElevationMappings
		{
			get
			{
				return elevationMappings;
			}
			set
			{
				elevationMappings = value;
			}
		}
	}
}
