/*
 * Two nullable values, a project ID and a timestamp, where null means no value was set.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class PluginUserData
    {
        public EntityId? LatestProjectID { get; set; }
        public DateTime? LastLogProjectOpen { get; set; }
    }

}
