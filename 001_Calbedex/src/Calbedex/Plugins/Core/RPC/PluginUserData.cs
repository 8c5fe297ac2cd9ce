/*
 * Stores the latest project ID and when a project open was last logged; both are nullable, with
 * null meaning not set.
 */
using System;

namespace Calbedex.Plugins.Core.RPC
{
    public class PluginUserData
    {
        private RPC_ID? _latestProjectID;
        private DateTime? _lastLogProjectOpen;
        public RPC_ID? LatestProjectID { get { return _latestProjectID; } set { _latestProjectID = value; } }
        public DateTime? LastLogProjectOpen { get { return _lastLogProjectOpen; } set { _lastLogProjectOpen = value; } }
    }
}
