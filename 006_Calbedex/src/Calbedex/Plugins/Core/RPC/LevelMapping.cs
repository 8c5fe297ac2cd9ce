/*
 * Pairs a list of ViewLevel entries with a list of elevation-to-external-ID mappings; both start
 * null and are stored by reference when set.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class LevelMapping
    {
        List<ViewLevel> levels;
        List<ResponseLevelsElevationMapping> elevationMappings;

        public List<ViewLevel> Levels
        {
            get => levels;
            set => levels = value;
        }
        public List<ResponseLevelsElevationMapping> ElevationMappings
        {
            get => elevationMappings;
            set => elevationMappings = value;
        }
    }
}
