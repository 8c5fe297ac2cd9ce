/*
 * Exposes a building service to remote callers under the "BuildingSelectorFM_Commands" namespace.
 * Initialize supplies the building list, while CanCommit and Commit pass only the Building member
 * of the commit data to the service. GetBuildingInBim attaches the linked BIM building.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandRegistration]
    class BuildingSelectorFMCommands : CacheKeyType, ICommitter<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
    {
        private readonly BuildingService _instance;

        internal BuildingSelectorFMCommands(BuildingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "BuildingSelectorFM_Commands";

        public List<PluginWeb_FMBuilding> Initialize() => _instance.GetFMBuildingsInApp();

        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingModelData) =>
           _instance.CanCommitBuildings(pluginWebBuildingModelData.Building);

        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingModelData) =>
            _instance.CommitBuildings(pluginWebBuildingModelData.Building);

        /// <summary>
        /// Changes and returns the same object, so fmBuilding must not be null. A BimBuildingBaseId
        /// of null or 0 counts as unset and is looked up from MasterId. When that lookup yields
        /// null, the building comes back with BimBuilding left as it was.
        /// </summary>
        public PluginWeb_FMBuilding GetBuildingInBim(PluginWeb_FMBuilding fmBuilding)
        {
            if (fmBuilding.BimBuildingBaseId is null || fmBuilding.BimBuildingBaseId == 0)
                fmBuilding.BimBuildingBaseId = _instance.GetBimBuildingBaseIdFromMasterId(fmBuilding.MasterId);

            if (fmBuilding.BimBuildingBaseId is null)
                return fmBuilding;
            fmBuilding.BimBuilding = _instance.GetBimBuilding(fmBuilding.BimBuildingBaseId.Value);

            return fmBuilding;
        }
    }
}
