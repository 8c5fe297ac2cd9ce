/*
 * Exposes the building selector dialog's operations as commands under the
 * "CommentsServiceCommands" namespace. Each method only forwards to the AnnotationSelectorForm
 * given at construction, which holds the logic and state.
 */
using PluginCore.Shared.Communication;
using PluginCore.Upload.Internal.Dialogs;
using PluginCore.Shared.Models;
using System.Collections.Generic;

namespace PluginCore.Upload.Internal.Commands {
    internal class BuildingSelectorCommands
        : BaseServiceCommands,
          ICommandHandler<BuildingModel, List<BuildingModel>> {
        /// <summary>
        /// Kept for the object's lifetime; every command calls into it, so a null form makes every
        /// call throw.
        /// </summary>
        private readonly AnnotationSelectorForm _instance;

        internal BuildingSelectorCommands(AnnotationSelectorForm instance) {
            _instance = instance;
        }

        public override string CommandsNamespace => "CommentsServiceCommands";

        /// <summary>
        /// The building ID goes to the form unchanged, and its containers are returned without
        /// filtering.
        /// </summary>
        public List<BaseDataContainer> GetBuildingModels( int buildingId) {
            return _instance.GetBuildingModels(buildingId);
        }

        public void Commit(BuildingModel obj) {
            _instance.Commit(obj);
        }

        public bool CanCommit(BuildingModel obj) {
            return _instance.CanCommit(obj);
        }

        /// <summary>
        /// Returns whatever list the form's Activate yields.
        /// </summary>
        public List<BuildingModel> Activate() {
            return _instance.Activate();
        }
    }
}
