/*
 * Runs the building selection workflow. Checking and committing both read only the Building inside
 * the commit data and pass it to BuildingService, and Initialize returns that service's buildings.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Commands]
    internal class BuildingSelectorCommands : ServiceCommands, ICommitWorkflow<PluginWeb_BuildingCommitData, List<PluginWeb_Building>>
    {
        private readonly BuildingService _instance;

        internal BuildingSelectorCommands(BuildingService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// nameof ties this string to the class name, so renaming the class changes it.
        /// </summary>
        public override string CommandsNamespace => nameof(BuildingSelectorCommands);

        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
        {
            _instance.UpdateSelectedBuilding(pluginWebBuildingCommitData.Building);
        }

        /// <summary>
        /// Null commit data throws instead of returning false.
        /// </summary>
        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
        {
            return _instance.HandleUpdatedSelectedBuilding(pluginWebBuildingCommitData.Building);
        }

        public List<PluginWeb_Building> Initialize()
        {
            return _instance.GetBuildingsData();
        }
    }
}
