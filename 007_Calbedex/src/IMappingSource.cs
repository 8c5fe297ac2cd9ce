/// <summary>
/// Source of mapping data, providing mapping files, source and target property lists as id-string
/// pairs, saved and user-entered mappings, property values across files, and a revert to the
/// initial state.
/// </summary>
internal interface IMappingSource
{
    System.Collections.Generic.List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File> GetMappingFiles();

    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSourceProperties();

    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetTargetProperties();

    /// <summary>
    /// Reads one property's values across the given files within a project, returned as string
    /// key/value pairs.
    /// </summary>
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString> GetPropertyValuesOnFiles(System.Collections.Generic.List<string> fileIds, string propertyName, EntityId projectId);

    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSavedMappings();

    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSavedUserInputMappings();

    bool RevertMappingToInitialState();
}
