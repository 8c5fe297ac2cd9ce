/*
 * Exposes the building service to the plugin bridge as a committer of building choices, forwarding
 * each call to one wrapped BuildingService2. CanCommit and Commit unwrap the commit data and pass
 * only its Building to the service. GetBuildingInBim fills in a building's BIM link and looks up
 * the base id by MasterId when it is missing.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using CalbedexPlugins.Bridge;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class BuildingSelectorFMCommands : CommandRegistryBase, ICommitter<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
    {
        private readonly BuildingService2 _instance;

        internal BuildingSelectorFMCommands(BuildingService2 instance)
        {
            this._instance = instance;
        }

        public override string CommandsNamespace
        {
            get { return CalbedexPluginBind.BridgeNamespace; }
        }

        public List<PluginWeb_FMBuilding> Initialize()
        {
            return _instance.Initialize();
        }

        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
        {
            return _instance.CanCommit(pluginWebBuildingModelData.Building);
        }        
        
        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
        {
            _instance.Commit(pluginWebBuildingModelData.Building);
        }

        public PluginWeb_FMBuilding GetBuildingInBim(PluginWeb_FMBuilding fmBuilding)
        {
            // A zero id counts as unset just like null, so either one triggers the lookup by
            // MasterId. The lookup result overwrites the field even when it is null, and the same
            // object is mutated and returned.
            if (fmBuilding.BimBuildingBaseId == null || (long?)fmBuilding.BimBuildingBaseId == 0)
            {
                fmBuilding.BimBuildingBaseId = (EntityId?)_instance.GetBimBuildingsBaseIdWithName(fmBuilding.MasterId);
            }

            if (fmBuilding.BimBuildingBaseId == null)
                return fmBuilding;

            fmBuilding.BimBuilding = _instance.GetBimBuilding((long)fmBuilding.BimBuildingBaseId);

            return fmBuilding;
        }
    }
}
