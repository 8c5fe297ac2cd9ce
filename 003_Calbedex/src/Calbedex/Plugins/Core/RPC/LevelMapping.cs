/*
 * Bundles a list of ViewLevel entries with a list of elevation mappings; both lists are null until
 * set.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class LevelMapping
    {
        public List<ViewLevel> Levels { get; set; }

        public List<ResponseLevelsElevationMapping> ElevationMappings { get; set; }
    }
}
