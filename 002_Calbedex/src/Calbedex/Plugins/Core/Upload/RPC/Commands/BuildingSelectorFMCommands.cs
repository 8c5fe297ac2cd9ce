/*
 * Forwards building selection calls to a BuildingService, whose GetAndCacheFMBuildings result
 * seeds Initialize. CanCommit and Commit pass on only the Building inside the commit data.
 * GetBuildingInBim fills in a missing BIM base id by MasterId, then attaches the matching BIM
 * building, mutating and returning the same object.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [RpcCommand]
    internal class BuildingSelectorFMCommands : RpcCommandsBase,
                                                ICommandProvider<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
    {
        private readonly BuildingService _instance;

        internal BuildingSelectorFMCommands(BuildingService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// GetType() yields the runtime type's full name, so a subclass would report its own name.
        /// </summary>
        public override string CommandsNamespace => GetType().FullName;


        public List<PluginWeb_FMBuilding> Initialize() => _instance.GetAndCacheFMBuildings();
        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingModelData) => _instance.CanCommit(pluginWebBuildingModelData.Building);
        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingModelData) => _instance.Commit(pluginWebBuildingModelData.Building);
        public PluginWeb_FMBuilding GetBuildingInBim(PluginWeb_FMBuilding fmBuilding)
        {
            // Zero counts as unset, so an id of 0 is replaced by whatever the service returns for
            // MasterId, possibly null.
            if (fmBuilding.BimBuildingBaseId ==  null || (long?)fmBuilding.BimBuildingBaseId == 0)
            {
                fmBuilding.BimBuildingBaseId = (BimBuildingId?)_instance.GetBimBuildingBaseId(fmBuilding.MasterId);
            }

            // With no id even after lookup, the building comes back without a BimBuilding.
            if (fmBuilding.BimBuildingBaseId == null)
            {
                return fmBuilding;
            }
            // Reached only with a non-null id, converted to long for the service call.
            fmBuilding.BimBuilding = _instance.GetBimBuilding((long)fmBuilding.BimBuildingBaseId.Value);
            return fmBuilding;
        }
    }
}
