/*
 * Holds a user's latest project id and last project-open time, both nullable.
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
