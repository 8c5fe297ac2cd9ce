/*
 * Publishes level mapping over RPC as a commit workflow. Initialize supplies the mappings,
 * CanCommit checks an edited list and Commit applies it. Every call goes to the injected level
 * mapping service, and one extra command reverts to the last uploaded state.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// RPC commands for LevelMappingService
    /// </summary>
    [Commands]
    internal class LevelMappingServiceCommands : ServiceCommands, ICommitWorkflow<List<PluginWeb_LevelMapping>, List<PluginWeb_LevelMapping>>
    {
        /// <summary>
        /// Set once in the constructor.
        /// </summary>
        private readonly ILevelMappingService _instance;

        /// <summary>
        /// Stored as given.
        /// </summary>
        internal LevelMappingServiceCommands(ILevelMappingService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// Get the namespace for this command. Is used to find eligible commands.
        /// </summary>
        public override string CommandsNamespace => "Calbedex.Plugins.Core.LevelMappingService";

        /// <inheritdoc/>
        public void Commit(List<PluginWeb_LevelMapping> obj) =>
            _instance.CommitLevelMappings(obj);

        /// <summary>
        /// Sits outside the commit workflow; returns the service's result unchanged.
        /// </summary>
        public bool RevertLevelMappingToLastUploadedState()
            => _instance.RevertLevelMappingToLastUploadedState();

        /// <inheritdoc/>
        public bool CanCommit(List<PluginWeb_LevelMapping> obj) =>
            _instance.CanCommitLevels(obj);

        /// <inheritdoc/>
        public List<PluginWeb_LevelMapping> Initialize() =>
            _instance.Initialize();
    }
}
