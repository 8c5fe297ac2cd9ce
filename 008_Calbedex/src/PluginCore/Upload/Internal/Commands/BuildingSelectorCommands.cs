/*
 * A thin command layer that publishes a BuildingSelector under the namespace "BSelector". Every
 * member forwards unchanged to the wrapped instance, so behavior, results and errors all come from
 * BuildingSelector.
 */
using PluginCore.RhinoUI.Bridge.Services;
using PluginCore.RhinoUI.Bridge.Services.Commands;
using PluginCore.Shared.Models;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands
{
    internal class BuildingSelectorCommands : ClientServicesCommands, ICommittable<BuildingModel, List<BuildingModel>>
    {
        /// <summary>
        /// Set once in the constructor; every command depends on it.
        /// </summary>
        private readonly BuildingSelector _instance;
        public override string CommandsNamespace => "BSelector";

        internal BuildingSelectorCommands(BuildingSelector instance)
        {
            _instance = instance;
        }

        public List<BuildingModels_WEB_DATA> GetBuildingModels(int buildingId)
        {
            return _instance.GetBuildingModels(buildingId);
        }
        /// <summary>
        /// Forwards without calling CanCommit first; any check is left to the caller or the
        /// selector.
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
        /// Returns the selector's list as is.
        /// </summary>
        public List<BuildingModel> Activate()
        {
            return _instance.Activate();
        }
    }
}
