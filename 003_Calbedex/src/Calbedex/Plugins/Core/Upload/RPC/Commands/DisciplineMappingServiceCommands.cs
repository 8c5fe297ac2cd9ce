/*
 * Exposes the discipline mapping service to the plugin bridge through the IPropertyMapping
 * contract. Every member forwards to one wrapped DisciplineMappingService and returns its result
 * unchanged. The calls read mapping files, source and target properties, saved and user-input
 * mappings, and property values across files, and they can commit a mapping or revert to the
 * initial state. No member adds validation or caching of its own.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using CalbedexPlugins.Bridge;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class DisciplineMappingServiceCommands : CommandRegistryBase, IPropertyMapping
    {
        private readonly DisciplineMappingService _instance;

        internal DisciplineMappingServiceCommands(DisciplineMappingService instance)
        {
            this._instance = instance;
        }

        public override string CommandsNamespace
        {
            get { return CalbedexPluginBind.BridgeNamespace; }
        }

        public List<PluginWeb_File> GetMappingFiles()
        {
            return this._instance.GetMappingFiles();
        }

        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            // Unlike the other members, this one gets source properties from a static method on
            // DisciplineMappingService, so the wrapped instance takes no part in the result.
            return DisciplineMappingService.GetSourceProperties();
        }

        public List<KeyValueRpc_IdString> GetTargetProperties()
        {
            return this._instance.GetTargetProperties();
        }

        public bool CommitDisciplineMapping(List<PluginWeb_PropertyChanges> propertyChanges,
            List<KeyValueRpc_IdString> mappings)
        {
            return _instance.CommitDisciplineMapping(propertyChanges, mappings);
        }

        public List<KeyValueRpc_IdString> GetSavedMappings()
        {
            return this._instance.GetSavedMappings();
        }

        public bool RevertMappingToInitialState()
        {
            return _instance.RevertMappingToInitialState();
        }

        public List<KeyValueRpc_IdString> GetSavedUserInputMappings()
        {
            return this._instance.GetSavedUserInputMappings();
        }

        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, EntityId propertyId)
        {
            return this._instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
