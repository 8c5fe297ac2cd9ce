/*
 * Exposes building selection to RPC callers under the "Rpc.BuildingSelectorFM" namespace,
 * forwarding calls to one BuildingSelectionService. Initialize, CanCommit and Commit form the
 * commit-handler contract, and the last two pass only the Building of the commit data to the
 * service. GetBuildingInBim fills in the BIM side of a building the caller sends.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    using System.Collections.Generic;
    using Calbedex.Plugins.Core.Upload.RPC.Models;

    [Commands]
    class BuildingSelectorFMCommands : CommandModule,
        ICommitHandler<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
    {
        private readonly BuildingSelectionService _instance;

        internal BuildingSelectorFMCommands(BuildingSelectionService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "Rpc.BuildingSelectorFM";

        public List<PluginWeb_FMBuilding> Initialize()
        {
            return this._instance.InitializeFMBuildingController();
        }

        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
        {
            return _instance.CommitIsPossible(pluginWebBuildingModelData.Building);
        }

        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
        {
            _instance.Commit(pluginWebBuildingModelData.Building);
        }

        public PluginWeb_FMBuilding GetBuildingInBim(PluginWeb_FMBuilding fmBuilding)
        {
            var masterId = fmBuilding.BimBuildingBaseId;

            // An id that is null or converts to zero counts as unset, so the BIM id is looked up
            // from MasterId instead and written onto the argument.
            if (fmBuilding.BimBuildingBaseId == null || (long?)masterId == 0)
            {
                fmBuilding.BimBuildingBaseId = (BuildingBaseId?)_instance.GetBimBuildingIdFromMasterId(fmBuilding.MasterId);
            }

            // When no BIM id could be resolved, the building is returned with BimBuilding left as
            // it was.
            if (fmBuilding.BimBuildingBaseId == null)
            {
                return fmBuilding;
            }

            var getBuildingResult = _instance.GetBimBuildingWithId((long)fmBuilding.BimBuildingBaseId.Value);

            // The BIM building found for the id is stored on the argument, and that same argument
            // is returned.
            fmBuilding.BimBuilding = getBuildingResult;

            return fmBuilding;
        }
    }
}
