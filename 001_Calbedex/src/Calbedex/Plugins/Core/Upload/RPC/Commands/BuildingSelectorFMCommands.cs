/*
 * Exposes facility management building selection over RPC by forwarding each call to the injected
 * building selection service. Initialize lists the buildings, while CanCommit and Commit take only
 * the Building from the commit data and pass it on. GetBuildingInBim fills in a building's model
 * link, resolving its base id from the master id first when needed.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// RPC commands for the facility management building selector
    /// </summary>
    [Commands]
    internal class BuildingSelectorFMCommands : ServiceCommands, ICommitWorkflow<PluginWeb_BuildingCommitData, List<PluginWeb_FMBuilding>>
    {
        /// <summary>
        /// Service that every command delegates to; it is set once in the constructor and never
        /// replaced.
        /// </summary>
        private readonly IBuildingSelectionService _instance;

        /// <summary>
        /// The service is stored as given, with no null check.
        /// </summary>
        internal BuildingSelectorFMCommands(IBuildingSelectionService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// Get the namespace for this command. Is used to find eligible commands.
        /// </summary>
        public override string CommandsNamespace => "Calbedex.Plugins.Core.BuildingSelectorFM";

        /// <inheritdoc/>
        public List<PluginWeb_FMBuilding> Initialize()
            => _instance.GetBuildings();

        /// <inheritdoc/>
        public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
            => _instance.CanCommitBuilding(pluginWebBuildingModelData.Building);

        /// <inheritdoc/>
        public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingModelData)
            => _instance.CommitBuilding(pluginWebBuildingModelData.Building);

        /// <summary>
        /// Mutates the passed building and returns the same object, so callers see
        /// BimBuildingBaseId and BimBuilding set on their own instance.
        /// </summary>
        public PluginWeb_FMBuilding GetBuildingInBim(PluginWeb_FMBuilding fmBuilding)
        {
            // A null id or an id of 0 counts as unset, so either case triggers a lookup by
            // MasterId.
            if (fmBuilding.BimBuildingBaseId is null || (long)fmBuilding.BimBuildingBaseId.Value == 0)
            {
                fmBuilding.BimBuildingBaseId = (EntityId?)_instance.GetBaseIdForMasterId(fmBuilding.MasterId);
            }

            // If the lookup also gave null, the building comes back with BimBuilding left as it
            // was.
            if (fmBuilding.BimBuildingBaseId is null)
            {
                return fmBuilding;
            }

            // The nullable id is unwrapped to a long before the model building is fetched.
            var buildingInBim = _instance.GetBuildingInBim((long)fmBuilding.BimBuildingBaseId.Value);
            fmBuilding.BimBuilding = buildingInBim;
            return fmBuilding;
        }
    }
}
