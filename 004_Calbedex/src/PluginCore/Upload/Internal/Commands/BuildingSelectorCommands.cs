/*
 * Exposes a BuildingSelector to web calls under the "BuildingSelector" namespace. Each command
 * forwards to the wrapped instance and returns its result unchanged, so loading a building's
 * models, checking and committing a selection, and activating all happen in BuildingSelector.
 */
using PluginCore.Shared.Models;
using PluginCore.Shared.Services;
using PluginCore.Upload.Internal.Services;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands
{
    // CommandsProxyAbstract add ability to call cs commands from WEB
    internal class BuildingSelectorCommands : CommandsProxyAbstract, IBuildingSelectorCommands<BuildingModel, List<BuildingModel>>
    {
        /// <summary>
        /// Sole target of every command; it is set once by the constructor and never replaced.
        /// </summary>
        private readonly BuildingSelector _instance;

        internal BuildingSelectorCommands(BuildingSelector instance)
        {
            _instance = instance;
        }
        public override string CommandsNamespace => "BuildingSelector";

        public List<BuildingModelItem> GetBuildingModels(int buildingId)
        {
            return _instance.GetBuildingModels(buildingId);
        }

        public void Commit(BuildingModel obj)
        {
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
