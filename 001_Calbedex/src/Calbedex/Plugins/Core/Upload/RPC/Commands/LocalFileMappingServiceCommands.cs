/*
 * Publishes local file mapping over RPC as a commit workflow. Initialize supplies the file mapping
 * rows, CanCommit checks the edited rows and Commit applies them. Each call is forwarded to the
 * injected local file mapping service, which also supplies a building name.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// RPC commands for LocalFileMappingService
    /// </summary>
    [Commands]
    internal class LocalFileMappingServiceCommands : ServiceCommands, ICommitWorkflow<List<PluginWeb_LocalFileMappingData>, List<PluginWeb_LocalFileMappingData>>
    {
        /// <summary>
        /// Set once in the constructor.
        /// </summary>
        private readonly ILocalFileMappingService _instance;

        /// <summary>
        /// Stored as given.
        /// </summary>
        internal LocalFileMappingServiceCommands(ILocalFileMappingService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// Get the namespace for this command. Is used to find eligible commands.
        /// </summary>
        public override string CommandsNamespace => "Calbedex.Plugins.Core.LocalFileMappingService";

        /// <inheritdoc/>
        public List<PluginWeb_LocalFileMappingData> Initialize() =>
            _instance.Initialize();

        /// <summary>
        /// An extra command outside the commit workflow; returns whatever name the service
        /// provides.
        /// </summary>
        public string GetBuildingName() =>
            _instance.GetBuildingName();

        /// <inheritdoc/>
        public bool CanCommit(List<PluginWeb_LocalFileMappingData> commitFiles) =>
            _instance.CanCommitFiles(commitFiles);

        /// <inheritdoc/>
        public void Commit(List<PluginWeb_LocalFileMappingData> commitFiles) =>
            _instance.Commit(commitFiles);
    }
}
