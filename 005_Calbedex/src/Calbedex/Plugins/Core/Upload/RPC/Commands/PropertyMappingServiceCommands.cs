/*
 * Wraps PropertyMappingService as an IMappingDataSource command provider, forwarding each call to
 * the injected service. Unlike the discipline commands, it reads source properties from the
 * instance, and committing takes an extra name-format index. The mappings list is copied before it
 * reaches the service.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Linq;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class PropertyMappingServiceCommands : CommandProviderBase, IMappingDataSource
    {
        private readonly PropertyMappingService _instance;
        internal PropertyMappingServiceCommands(PropertyMappingService instance)
        {
            _instance = instance;
        }
        
        public override string CommandsNamespace => "Calbedex.Plugins.Core.Services.PropertyMappingServiceCommands";
        
        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetMappingFiles();
        }
        
        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            // Goes through the injected instance rather than a static member, so it reads that
            // service's state.
            return _instance.GetAdditionalSourceProperties();
        }
        
        public bool CommitPropertyMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings, int nameFormatIndex)
        {
            // Enumerable.ToList builds a new list, so changes the service makes to the list's
            // order or membership leave the caller's list alone. A null mappings argument makes
            // ToList throw ArgumentNullException before the service is reached. nameFormatIndex
            // passes through without a range check.
            return _instance.CommitPropertyMapping(propertyChanges, mappings.ToList(), nameFormatIndex);
        }
        
        public List<KeyValueRpc_IdString> GetTargetProperties()
        {
            return _instance.GetTargetProperties();
        }
        
        public List<KeyValueRpc_IdString> GetSavedMappings()
        {
            return _instance.GetSavedMappings();
        }

        public bool RevertMappingToInitialState()
        {
            return _instance.RevertMappingToInitialState();
        }

        public List<KeyValueRpc_IdString> GetSavedUserInputMappings()
        {
            return _instance.GetSavedUserInputMappings();
        }
        
        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, EntityId propertyId)
        {
            return _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
