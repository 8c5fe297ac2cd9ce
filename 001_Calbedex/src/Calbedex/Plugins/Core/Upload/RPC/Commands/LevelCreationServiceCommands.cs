/*
 * Publishes level creation over RPC as a commit workflow. Initialize supplies the level list,
 * CanCommit checks an edited list and Commit applies it. Every call goes straight to the injected
 * level creation service, and one extra command reverts to the last uploaded state.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// RPC commands for LevelCreationService
    /// </summary>
    [Commands]
    internal class LevelCreationServiceCommands : ServiceCommands, ICommitWorkflow<List<PluginWeb_LevelCreation>, List<PluginWeb_LevelCreation>>
    {
        /// <summary>
        /// Set once in the constructor.
        /// </summary>
        private readonly ILevelCreationService _instance;

        /// <summary>
        /// Stored as given.
        /// </summary>
        internal LevelCreationServiceCommands(ILevelCreationService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// Get the namespace for this command. Is used to find eligible commands.
        /// </summary>
        public override string CommandsNamespace => "Calbedex.Plugins.Core.LevelCreationService";

        /// <inheritdoc/>
        public void Commit(List<PluginWeb_LevelCreation> obj) =>
            _instance.CommitLevelCreation(obj);

        /// <summary>
        /// Not part of the commit workflow; returns the service's result unchanged.
        /// </summary>
        public bool RevertLevelCreationToLastUploadedState()
            => _instance.RevertLevelCreationToLastUploadedState();

        /// <inheritdoc/>
        public bool CanCommit(List<PluginWeb_LevelCreation> obj) =>
            _instance.CanCommitLevels(obj);

        /// <inheritdoc/>
        public List<PluginWeb_LevelCreation> Initialize() =>
            _instance.Initialize();
    }
}
