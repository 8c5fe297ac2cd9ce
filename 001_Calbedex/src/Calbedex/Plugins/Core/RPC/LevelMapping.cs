/*
 * Bundles a list of ViewLevel objects with a list of ResponseLevelsElevationMapping entries, each
 * pairing an elevation with an external ID. Both lists start null, and the setters store the
 * caller's list reference rather than a copy.
 */
using System.Collections.Generic;
using Autodesk.Navisworks.Api;

namespace Calbedex.Plugins.Core.RPC
{
    public class LevelMapping
    {
        private System.Collections.Generic.List<ViewLevel> _levels;
        private System.Collections.Generic.List<ResponseLevelsElevationMapping> _elevationMappings;
        public System.Collections.Generic.List<ViewLevel> Levels { get { return _levels; } set { _levels = value; } }
        public System.Collections.Generic.List<ResponseLevelsElevationMapping> ElevationMappings { get { return _elevationMappings; } set { _elevationMappings = value; } }
    }
}
