/*
 * Handles building selection in staged form. It unwraps the Building from the commit data and
 * passes it to BuildingService; no other member of the commit data is read here.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandAttribute2]
    internal class BuildingSelectorCommands : CommandRegistryBase, IStagedCommit<PluginWeb_BuildingCommitData, List<PluginWeb_Building>>
    {
        private readonly BuildingService _instance;

        internal BuildingSelectorCommands(BuildingService instance) => _instance = instance;

        public override string CommandsNamespace => StringResolver.ResolveString(194175932);

        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
        {
            // A null commit data object throws NullReferenceException here and in CanCommit,
            // because Building is read without a check.
            _instance.Commit(pluginWebBuildingCommitData.Building);
        }

        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
        {
            return _instance.CanCommit(pluginWebBuildingCommitData.Building);
        }

        public List<PluginWeb_Building> Initialize()
        {
            return _instance.GetPersistedBuildingForSheetLevelAssociation();
        }
    }
}
