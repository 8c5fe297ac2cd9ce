/*
 * Publishes discipline mapping operations over RPC by forwarding each call to the injected
 * discipline mapping service. Results are passed back unchanged. GetSourceProperties calls a
 * static member of the service interface rather than the stored instance, so source properties do
 * not depend on that instance. RevertMappingToInitialState is served by the service's
 * revert-to-last-uploaded-state call, so "initial" here means the last uploaded mapping. Beyond
 * IMappingService, the class adds CommitDisciplineMapping.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// RPC commands for DisciplineMappingService
    /// </summary>
    [Commands]
    internal class DisciplineMappingServiceCommands : ServiceCommands, IMappingService
    {
        /// <summary>
        /// Target of every instance call here.
        /// </summary>
        private readonly IDisciplineMappingService _instance;

        /// <summary>
        /// Stored without validation.
        /// </summary>
        internal DisciplineMappingServiceCommands(IDisciplineMappingService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// Get the namespace for this command. Is used to find eligible commands.
        /// </summary>
        public override string CommandsNamespace => "Calbedex.Plugins.Core.DisciplineMappingService";

        /// <inheritdoc/>
        public List<PluginWeb_File> GetMappingFiles() =>
            _instance.GetMappingFiles();

        /// <inheritdoc/>
        public List<KeyValueRpc_IdString> GetSourceProperties() =>
            IDisciplineMappingService.GetSourceProperties();

        /// <inheritdoc/>
        public List<KeyValueRpc_IdString> GetTargetProperties() =>
            _instance.GetTargetProperties();

        /// <summary>
        /// Hands both lists to the service as-is and returns its success flag.
        /// </summary>
        public bool CommitDisciplineMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings)
            => _instance.CommitDisciplineMapping(propertyChanges, mappings);

        /// <inheritdoc/>
        public List<KeyValueRpc_IdString> GetSavedMappings()
            => _instance.GetSavedMappings();

        /// <inheritdoc/>
        public bool RevertMappingToInitialState()
            => _instance.RevertMappingToLastUploadedState();

        /// <inheritdoc/>
        public List<KeyValueRpc_IdString> GetSavedUserInputMappings()
            => _instance.GetSavedUserInputMappings();

        /// <inheritdoc/>
        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, EntityId propertyId)
            => _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
    }
}
