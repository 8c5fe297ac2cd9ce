using System;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Levels and ElevationMappings are separate lists with no initializer, so either may be null
    /// and their lengths need not match.
    /// </summary>
    public class LevelMapping
    {
        private System.Collections.Generic.List<ViewLevel> _Levels;
        public System.Collections.Generic.List<ViewLevel> Levels { get { return _Levels; } set { _Levels = value; } }
        private System.Collections.Generic.List<ResponseLevelsElevationMapping> _ElevationMappings;
        public System.Collections.Generic.List<ResponseLevelsElevationMapping> ElevationMappings { get { return _ElevationMappings; } set { _ElevationMappings = value; } }
    }
}
