internal interface IPropertyMapping
{
    System.Collections.Generic.List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File> GetMappingFiles();
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSourceProperties();
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetTargetProperties();
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString> GetPropertyValuesOnFiles(System.Collections.Generic.List<string> p0, string p1, EntityId p2);
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSavedMappings();
    System.Collections.Generic.List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> GetSavedUserInputMappings();
    bool RevertMappingToInitialState();
}
