/*
 * Publishes discipline mapping operations over RPC under the "Rpc.DisciplineMappingService"
 * namespace, as the IMappingService contract that PropertyMappingServiceCommands also implements.
 * Each method forwards to DisciplineMappingService and returns its result unchanged. No state is
 * kept here beyond the wrapped service reference.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    using System.Collections.Generic;
    using Calbedex.Plugins.Core.Client.Shared.Models;
    using Calbedex.Plugins.Core.Upload.RPC.Models;

    [Commands]
    class DisciplineMappingServiceCommands : CommandModule, IMappingService
    {
        private readonly DisciplineMappingService _instance;

        internal DisciplineMappingServiceCommands(DisciplineMappingService instance)
        {
            _instance = instance;
        }

        public override string CommandsNamespace => "Rpc.DisciplineMappingService";

        public List<PluginWeb_File> GetMappingFiles()
        {
            // Mapping files are answered by the service's PluginModelLoaded method, not by a
            // method named for mapping files.
            return this._instance.PluginModelLoaded();
        }

        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            // Source properties come from a static member, so they do not depend on the state of
            // the injected instance.
            return DisciplineMappingService.GetSourceProperties();
        }

        public List<KeyValueRpc_IdString> GetTargetProperties()
        {
            return this._instance.GetTargetProperties();
        }

        public bool CommitDisciplineMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings)
        {
            // The returned flag is the service's result for committing both the property changes
            // and the source-to-target pairs.
            return this._instance.CommitDisciplineMapping(propertyChanges, mappings);
        }

        public List<KeyValueRpc_IdString> GetSavedMappings()
        {
            return this._instance.GetSavedMappings();
        }

        public bool RevertMappingToInitialState()
        {
            return this._instance.RevertMappingToInitialState();
        }

        public List<KeyValueRpc_IdString> GetSavedUserInputMappings()
        {
            return this._instance.GetSavedUserInputMappings();
        }

        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, BuildingBaseId propertyId)
        {
            // Arguments go through as given; what happens on an empty guid list or an unknown
            // property is decided by the service.
            return this._instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
