/*
 * Exposes a DisciplineMappingService as a set of commands through IPropertyMappingSource, plus
 * extra calls for saved mappings, reverting, and reading property values on files. Every method
 * passes its arguments straight to the service in _instance and returns the service's result
 * unchanged. Empty or null input is therefore handled only by that service.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [CommandAttribute2]
    internal class DisciplineMappingServiceCommands :  CommandRegistryBase, IPropertyMappingSource
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so every command on this object acts
        /// on the same service.
        /// </summary>
        private readonly DisciplineMappingService _instance;

        internal DisciplineMappingServiceCommands(DisciplineMappingService instance)
        {
            _instance = instance;  
        }

        public override string CommandsNamespace { get; } = "DisciplineMappingService";

        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetMappingFiles();
        }

        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            // Unlike the other methods, this calls a static member of the service type, so its
            // result does not depend on the wrapped instance.
            return DisciplineMappingService.GetSourceProperties();
        }

        public List<KeyValueRpc_IdString> GetTargetProperties()
        {
            return _instance.GetTargetProperties();
        }

        public bool CommitDisciplineMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings)
        {
            return _instance.CommitDisciplineMapping(propertyChanges, mappings);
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
