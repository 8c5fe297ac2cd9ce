/*
 * Publishes property mapping over RPC by forwarding each call to the injected property mapping
 * service. This mirrors the discipline mapping commands, but source properties come from the
 * instance and commits carry a name format index. RevertMappingToInitialState is served by the
 * service's revert-to-last-uploaded-state call. The saved mapping getters return what the service
 * holds.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    /// <summary>
    /// RPC commands for PropertyMappingService
    /// </summary>
    [Commands]
    internal class PropertyMappingServiceCommands : ServiceCommands, IMappingService
    {
        /// <summary>
        /// Target of every call here, set once in the constructor.
        /// </summary>
        private readonly IPropertyMappingService _instance;

        /// <summary>
        /// Stored without validation.
        /// </summary>
        internal PropertyMappingServiceCommands(IPropertyMappingService instance)
        {
            _instance = instance;
        }

        /// <summary>
        /// Get the namespace for this command. Is used to find eligible commands.
        /// </summary>
        public override string CommandsNamespace => "Calbedex.Plugins.Core.PropertyMappingService";

        /// <inheritdoc/>
        public List<PluginWeb_File> GetMappingFiles() =>
            _instance.GetMappingFiles();

        /// <inheritdoc/>
        public List<KeyValueRpc_IdString> GetSourceProperties() =>
            _instance.GetSourceProperties();

        /// <summary>
        /// mappings.ToList() hands the service a new list, so entries it adds or removes do not
        /// change the caller's list. A null mappings argument throws before the service is reached.
        /// nameFormatIndex is passed through unchecked.
        /// </summary>
        public bool CommitPropertyMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings, int nameFormatIndex)
            => _instance.CommitPropertyMapping(propertyChanges, mappings.ToList(), nameFormatIndex);
        /// <inheritdoc/>
        public List<KeyValueRpc_IdString> GetTargetProperties() =>
            _instance.GetTargetProperties();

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
