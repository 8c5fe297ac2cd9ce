/*
 * Exposes BuildingSelectorService to callers under the name "BuildingSelectorCommands", forwarding
 * each command unchanged to the one service instance held from construction.
 */
using PluginCore.Shared.Models;
using PluginCore.Shared.Services;
using PluginCore.Upload.Services;
using PluginCore.Upload.Views;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands
{
    internal class BuildingSelectorCommands : ServicesCommands, ICommandsWithObjectAndResult<BuildingModel, List<BuildingModel>>
    {
        private readonly BuildingSelectorService _instance;

        internal BuildingSelectorCommands(BuildingSelectorService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "BuildingSelectorCommands";

        /// <summary>
        /// Returns BuildingModelData items, not the BuildingModel type used by the other commands.
        /// </summary>
        public List<BuildingModelData> GetBuildingModels(int buildingId)
        {
            return _instance.GetBuildingModelsForBuilding(buildingId);
        }

        public void Commit(BuildingModel obj)
        {
            // Does not call CanCommit first; callers wanting that check must run it themselves.
            _instance.Commit(obj);
        }

        public bool CanCommit(BuildingModel obj)
        {
            return _instance.CanCommit(obj);
        }

        public List<BuildingModel> Activate()
        {
            return _instance.Activate();
        }
    }
}
