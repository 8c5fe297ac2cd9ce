using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// Exposes building selection to the upload screen under the "UploadUIManager" namespace; the
    /// screen loads the list, asks whether a commit is needed, then commits.
    /// </summary>
    [CommandAttribute2]
    internal class BuildingSelectorFMCommands : CommandRegistryBase, IStagedCommit<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
    {
        private readonly BuildingService _instance;

        internal BuildingSelectorFMCommands(BuildingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace { get; } = "UploadUIManager";

        public List<PluginWeb_FMBuilding> Initialize()
        {
            return _instance.GetAllBuildings();
        }

        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
        {
            // Commit is only worth calling when this returns true for the chosen building.
            return _instance.MustNavigateToProperty(pluginWebBuildingModelData.Building);
        }

        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
        {
            _instance.NavigateToProperty(pluginWebBuildingModelData.Building);
        }

        public PluginWeb_FMBuilding GetBuildingInBim(PluginWeb_FMBuilding fmBuilding)
        {
            // Before the building was created in BIM we created a "null" building in BIM with a masterid.
            if (fmBuilding.BimBuildingBaseId == null || (long)fmBuilding.BimBuildingBaseId.Value == 0)
            {
                // A missing or zero id is treated as unset, so the master id lookup is tried; a
                // null result leaves the building unresolved below.
                fmBuilding.BimBuildingBaseId = (EntityId?)_instance.GetBuildingBaseIdByMasterId(fmBuilding.MasterId);
            }

            // If it's still missing, return the original building
            if (fmBuilding.BimBuildingBaseId == null)
            {
                return fmBuilding;
            }

            // Otherwise, get the right building in BIM and return that FMBuilding instead.
            fmBuilding.BimBuilding = _instance.GetBuildingById((long)fmBuilding.BimBuildingBaseId.Value);
            
            return fmBuilding;
        }
    }
}
