/*
 * Wraps DisciplineMappingService as an IMappingDataSource command provider. Every call and its
 * arguments go straight to the service, and its result comes back unchanged. Only
 * GetSourceProperties differs: it calls a static member of the service type instead of the held
 * instance.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
    [Command]
    internal class DisciplineMappingServiceCommands : CommandProviderBase, IMappingDataSource
    {
        /// <summary>
        /// Set once through the internal constructor and shared by every command here.
        /// </summary>
        private readonly DisciplineMappingService _instance;
        internal DisciplineMappingServiceCommands(DisciplineMappingService instance)
        {
            _instance = instance;
        }
        
        public override string CommandsNamespace => "Calbedex.Plugins.Core.Services.DisciplineMappingServiceCommands";
        
        public List<PluginWeb_File> GetMappingFiles()
        {
            return _instance.GetMappingFiles();
        }
        
        public List<KeyValueRpc_IdString> GetSourceProperties()
        {
            // Static call, so the result does not depend on the injected service instance.
            return DisciplineMappingService.GetAdditionalSourceProperties();
        }
        
        public List<KeyValueRpc_IdString> GetTargetProperties()
        {
            return _instance.GetTargetProperties();
        }
        
        /// <summary>
        /// Both lists pass to the service as given, and the service's success flag is returned.
        /// </summary>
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
        
        /// <summary>
        /// File GUIDs, property name and id are forwarded unchanged, so how unknown files are
        /// handled rests with the service.
        /// </summary>
        public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, EntityId propertyId)
        {
            return _instance.GetPropertyValuesOnFiles(fileGuids, propertyName, propertyId);
        }
    }
}
