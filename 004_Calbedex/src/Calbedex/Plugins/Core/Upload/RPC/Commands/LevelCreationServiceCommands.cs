using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// Service commands for level Creation
    /// </summary>
    [CommandService]
    internal class LevelCreationServiceCommands : CommandBase, ICommitHandler<List<PluginWeb_LevelCreation>, List<PluginWeb_LevelCreation>>
    {
        /// <summary>
        /// Every command forwards to this service, so all validation and state live there rather
        /// than in this class.
        /// </summary>
        private readonly LevelCreationService _instance;

        /// <summary>
        /// The service is supplied by the caller, letting the command layer share the same service
        /// state that other callers use.
        /// </summary>
        internal LevelCreationServiceCommands(LevelCreationService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// The namespace when this is called in the web app
        /// </summary>
        public override string CommandsNamespace => Namespaces.LevelCreation;

        /// <summary>
        /// Call this to commit the Level creation from local to remote
        /// </summary>
        /// <param name="obj">Updated Level creation data to commit to source</param>
        public void Commit(List<PluginWeb_LevelCreation> obj)
        {
            // Nothing is returned, so the web view learns of success only through whatever the
            // service reports.
            _instance.HandleCommitToRemote(obj);
        }

        /// <summary>
        /// Will revert the Level creation to its last uploaded state
        /// </summary>
        public bool RevertLevelCreationToLastUploadedState()
        {
            // The service's result is passed through unchanged as the outcome of the revert.
            return _instance.HandleRevertLevelCreationToLastUploadedState();
        }

        /// <summary>
        /// Checks whether the Level creation data can be committed
        /// </summary>
        /// <param name="obj">Level creation data to check</param>
        public bool CanCommit(List<PluginWeb_LevelCreation> obj)
        {
            // The web view is expected to call this before Commit; Commit itself does not repeat
            // the check.
            return _instance.HandleCanCommit(obj);
        }

        /// <summary>
        /// Initialize the view with data that will be displayed, e.g where to upload to 
        /// </summary>
        public List<PluginWeb_LevelCreation> Initialize()
        {
            return _instance.HandleInitialize();
        }
    }
}
