/*
 * Exposes property mapping over RPC under "Rpc.PropertyMappingService" through the IMappingService
 * contract it shares with discipline mapping. Most methods pass arguments and results straight
 * through to the wrapped PropertyMappingService; the commit method also carries a name format
 * index and copies the mapping list first.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    using System.Collections.Generic;
    using System.Linq;
    using Calbedex.Plugins.Core.Client.Shared.Models;
    using Calbedex.Plugins.Core.Upload.RPC.Models;

    [Commands]
    class PropertyMappingServiceCommands : CommandModule, IMappingService
    {
        private readonly PropertyMappingService _instance;

        internal PropertyMappingServiceCommands(PropertyMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "Rpc.PropertyMappingService";

        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetPropertyMappingFiles();
        }

        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            // Source properties come from the instance here, whereas discipline mapping reads them
            // from a static member.
            return _instance.GetSourceProperties();
        }

        /// <summary>
        /// nameFormatIndex is not checked here; its valid range is up to the service.
        /// </summary>
        public bool CommitPropertyMapping(List<PluginWeb_PropertyChanges> propertyChanges,
            List<KeyValueRpc_IdString> mappings, int nameFormatIndex)
        {
            // ToList gives the service a new list holding the same entries, so adding or removing
            // there leaves the caller's list unchanged; a null mappings argument throws here
            // before the service is reached.
            return _instance.Commit(propertyChanges, mappings.ToList(), nameFormatIndex);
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

        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, BuildingBaseId propertyId)
        {
            // Arguments go through as given; empty guid lists and unknown properties are handled
            // by the service.
            return _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
