/*
 * Pairs a list of levels with a list of elevation mappings. Each list is held by reference and is
 * null until set.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
	public class LevelMapping
	{
		public List<ViewLevel> Levels
		{
			get
			{
				return this._levels;
			}
			set
			{
				this._levels = value;
			}
		}

		public List<ResponseLevelsElevationMapping> ElevationMappings
		{
			get
			{
				return this._elevationMappings;
			}
			set
			{
				this._elevationMappings = value;
			}
		}

		private List<ViewLevel> _levels;

		private List<ResponseLevelsElevationMapping> _elevationMappings;
	}
}
