using System.Collections.Generic;
using PluginCore.RPC;

namespace BoxUpload
{
    /// <summary>
    /// Stand-in, written for this project, for the level-mapping client of the level page, whose code
    /// (routes, addresses) is not in the repository. Answers from an in-memory store that only a test or
    /// the host stand-in fills; empty until filled (a project with no entry has no levels).
    /// </summary>
    public sealed class LevelMappingClient
    {
        /// <summary>Level mapping per project id.</summary>
        public static readonly Dictionary<int, LevelMapping> Mappings = new Dictionary<int, LevelMapping>();

        public LevelMapping GetLevelMapping(int projectId, int? revisionId)
        {
            LevelMapping mapping;
            return Mappings.TryGetValue(projectId, out mapping) ? mapping : new LevelMapping();
        }
    }
}
