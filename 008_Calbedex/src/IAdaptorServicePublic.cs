/*
 * Declares a plugin context that reports the base URL, environment, tenant, version and active,
 * authenticated and read-only state, and toggles module settings. It also declares a converter
 * that moves property mappings between key-value lists, dictionaries and per-file values.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation.Results;
using System.Collections.Generic;

public interface IPluginContext
{
    string GetBaseUrl();
    Calbedex.Plugins.Core.RPC.Environment GetEnvironment();
    bool IsActive();
    bool IsAuthenticated();
    bool IsReadOnly();
    bool ApplySetting(ModuleId moduleId, bool value);
    string GetTenantName();
    string GetVersion();
}

internal interface IPropertyConverter
{
    List<KeyValueRpc_IdString> ToKeyValueList(Dictionary<string, string> dictionary);
    /// <summary>
    /// The bool is the overall outcome, and the FluentValidation results come back through the out
    /// list.
    /// </summary>
    bool TryValidate(List<PluginWeb_PropertyChanges> pluginMappings, out List<ValidationResult> validationResults);
    Dictionary<string, string> ToDictionary(List<KeyValueRpc_IdString> mappings);
    List<PropertyValueForFile> ToFilePropertyValues(List<PluginWeb_PropertyChanges> mappings);
    bool AreEqual(Dictionary<string, string> listOfSourceProperties, Dictionary<string, string> listOfTargetProperties);
    /// <summary>
    /// Both scope methods take the same source and target dictionaries, one yielding added scopes
    /// and the other removed ones.
    /// </summary>
    List<EntityId> GetAddedScopes(Dictionary<string, string> listOfSourceProperties, Dictionary<string, string> listOfTargetProperties);
    List<KeyValueRpc_IdString> ToKeyValueListFromItems(List<PropertyItem> properties);
    List<EntityId> GetRemovedScopes(Dictionary<string, string> listOfSourceProperties, Dictionary<string, string> listOfTargetProperties);
}
