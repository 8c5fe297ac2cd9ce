/*
 * Groups view levels with their elevation mappings; both lists stay null until assigned.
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
