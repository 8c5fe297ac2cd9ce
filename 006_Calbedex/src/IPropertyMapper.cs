/*
 * Converts property values between dictionaries, key/value RPC lists and property entries,
 * validates property changes, and compares two dictionary snapshots.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using FluentValidation.Results;

internal interface IPropertyMapper
{
    List<KeyValueRpc_IdString> ToKeyValues(Dictionary<string, string> values);
    /// <summary>
    /// The bool gives the overall outcome, and the per-change FluentValidation results come back
    /// through the out list.
    /// </summary>
    bool Validate(List<PluginWeb_PropertyChanges> changes, out List<ValidationResult> results);
    Dictionary<string, string> ToDictionary(List<KeyValueRpc_IdString> values);
    List<PropertyValueForFile> GetFileValues(List<PluginWeb_PropertyChanges> changes);
    /// <summary>
    /// Compares two string dictionaries and returns whether they are equal.
    /// </summary>
    bool AreEqual(Dictionary<string, string> first, Dictionary<string, string> second);
    /// <summary>
    /// Both GetChangedIds and GetRemovedIds take the previous snapshot first and the current one
    /// second, so swapping the arguments changes their meaning.
    /// </summary>
    List<BuildingBaseId> GetChangedIds(Dictionary<string, string> previous, Dictionary<string, string> current);
    List<KeyValueRpc_IdString> FromEntries(List<PropertyEntry> entries);
    List<BuildingBaseId> GetRemovedIds(Dictionary<string, string> previous, Dictionary<string, string> current);
}
