using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// RPC commands for IFCConfigurationService
    /// </summary>
    [Commands]
    internal class IFCConfigurationServiceCommands : ServiceCommands, ICommitWorkflow<string, List<string>>
    {
        /// <summary>
        /// Commit stores the chosen configuration name; CanCommit checks it first through
        /// ExportHasValidConfigIfAny.
        /// </summary>
        private readonly IIfcConfigurationService _instance;

        internal IFCConfigurationServiceCommands(IIfcConfigurationService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// Get the namespace for this command. Is used to find eligible commands.
        /// </summary>
        public override string CommandsNamespace => "Calbedex.Plugins.Core.IFCConfigurationService";

        /// <inheritdoc/>
        public void Commit(string obj) =>
            _instance.SetIFCConfig(obj);

        /// <inheritdoc/>
        public bool CanCommit(string obj) =>
            _instance.ExportHasValidConfigIfAny(obj);

        /// <inheritdoc/>
        public List<string> Initialize() =>
            _instance.GetAvailableIFCConfigurationFiles();

        /// <summary>
        /// Returns the configuration currently stored in the service, which can differ from the
        /// names offered by Initialize.
        /// </summary>
        public string GetCurrentlySelectedIFCConfig() =>
            _instance.GetSelectedIFCExportConfig();
    }
}
