/*
 * Holds per-user state: the latest project ID and the time a project open was last logged, both
 * nullable so either may be absent.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class PluginUserData
    {
        EntityId? latestProjectID;
        DateTime? lastLogProjectOpen;

        public EntityId? LatestProjectID
        {
            get => latestProjectID;
            set => latestProjectID = value;
        }
        public DateTime? LastLogProjectOpen
        {
            get => lastLogProjectOpen;
            set => lastLogProjectOpen = value;
        }
    }
}
