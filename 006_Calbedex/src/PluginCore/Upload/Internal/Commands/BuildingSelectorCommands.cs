/*
 * Exposes the building selector window's actions under the CalbedexPlugin.buildingSelectorCommands
 * namespace. Each call goes straight to the BuildingSelectorWindow given at construction, so all
 * results and state come from that one window.
 */
using System.Collections.Generic;
using PluginCore.Shared.Models;
using PluginCore.UI;

namespace PluginCore.Upload.Internal.Commands
{
    internal class BuildingSelectorCommands : CommandsBase,
        IWindowCommands<BuildingModel, List<BuildingModel>>
    {
        private readonly BuildingSelectorWindow _instance;

        internal BuildingSelectorCommands(BuildingSelectorWindow instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "CalbedexPlugin.buildingSelectorCommands";

        /// <summary>
        /// Returns ProfileObject entries, not BuildingModel, as produced by the window's
        /// GetBiModelByBuildingId.
        /// </summary>
        public List<ProfileObject> GetBuildingModels(int buildingId)
        {
            return _instance.GetBiModelByBuildingId(buildingId);
        }

        public void Commit(BuildingModel obj)
        {
            _instance.Commit(obj);
        }

        public bool CanCommit(BuildingModel obj)
        {
            return _instance.CanCommit(obj);
        }
                
        /// <summary>
        /// Returns the window's BuildingModel list unchanged.
        /// </summary>
        public List<BuildingModel> Activate()
        {
            return _instance.Activate();
        }        
    }
}
