/*
 * Forwards building-selection calls to one BuildingService given at construction. Initialize
 * supplies the building list, and the commit calls pass on only the Building of the commit data.
 * GetBuildingInBim completes a building's BIM link on the object it was given.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandsRegistration]
    internal class BuildingSelectorFMCommands : ServiceCommands, ICommitHandler<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
    {
        private readonly BuildingService _instance;

        internal BuildingSelectorFMCommands(BuildingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => nameof(ClientWPF_RPCCommand.DisciplineMapping);

        public List<PluginWeb_FMBuilding> Initialize()
        {
            return _instance.GetBuildingList();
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
            // A null id, or one whose long value is 0, counts as unset, so the id is looked up by
            // MasterId and stored on the passed object.
            if (fmBuilding.BimBuildingBaseId == null || (long?)fmBuilding.BimBuildingBaseId == 0)
            {
                fmBuilding.BimBuildingBaseId = (EntityId?)_instance.GetBimBuildingBaseId(fmBuilding.MasterId);
            }

            // Only null stops here, and the object comes back without BimBuilding; a 0 from the
            // lookup still goes on to GetBimBuilding.
            if (fmBuilding.BimBuildingBaseId == null)
                return fmBuilding;

            var bimBuilding = _instance.GetBimBuilding((long)fmBuilding.BimBuildingBaseId);
            fmBuilding.BimBuilding = bimBuilding;
            return fmBuilding;
        }
    }
}
