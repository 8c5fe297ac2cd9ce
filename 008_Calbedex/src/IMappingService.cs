/*
 * Declares a mapping service that lists mapping files and source, target, saved and user-input
 * mappings, reads property values on files, and reverts mappings, reporting the revert as a bool.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

internal interface IMappingService
{
    List<PluginWeb_File> GetMappingFiles();

    List<KeyValueRpc_IdString> GetSourceProperties();

    List<KeyValueRpc_IdString> GetTargetProperties();

    List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> files, string sourceId, EntityId scopeType);

    List<KeyValueRpc_IdString> GetSavedMappings();

    List<KeyValueRpc_IdString> GetSavedUserInputMappings();

    bool RevertMappingToInitialState();
}
