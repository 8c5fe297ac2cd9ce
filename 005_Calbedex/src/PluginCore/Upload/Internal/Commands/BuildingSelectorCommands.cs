/*
 * Forwards building-selector commands to the single BuildingSelector given at construction. Each
 * method returns or passes on exactly what the selector does and adds no checks of its own.
 */
using PluginCore.Shared.Models;
using PluginCore.Shared.Services;
using PluginCore.Upload.Windows;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands
{
    internal class BuildingSelectorCommands : IServiceCommand, IClientServiceCommands<BuildingModel, List<BuildingModel>>
    {
        private readonly BuildingSelector _instance;

        internal BuildingSelectorCommands(BuildingSelector instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// The namespace comes from nameof, so renaming the class changes the value clients see.
        /// </summary>
        public override string CommandsNamespace => nameof(BuildingSelectorCommands);

        public List<BuildingModelItem> GetBuildingModels(int buildingId)
        {
            return _instance.GetBuildingModels(buildingId);
        }

        /// <summary>
        /// This does not call CanCommit first, so any check must be made as a separate call before
        /// this one.
        /// </summary>
        public void Commit(BuildingModel obj)
        {
            _instance.Commit(obj);
        }

        public bool CanCommit(BuildingModel obj)
        {
            return _instance.CanCommit(obj);
        }

        /// <summary>
        /// Returns the selector's list as it is, without copying or filtering it.
        /// </summary>
        public List<BuildingModel> Activate()
        {
            return _instance.Activate();
        }
    }
}
