using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Maps the open models' properties (source, read by PropertyExtractor) to the project's properties
/// (target); values the user typed per file come as property changes. Commit keeps both for the
/// upload.
/// </summary>
internal class PropertyMappingService
{
    protected readonly Document document;
    private readonly List<KeyValueRpc_IdString> targets;
    private List<KeyValueRpc_IdString> savedMappings = new List<KeyValueRpc_IdString>();
    private List<PluginWeb_PropertyChanges> savedChanges = new List<PluginWeb_PropertyChanges>();

    public PropertyMappingService(Document document, List<KeyValueRpc_IdString> targets)
    {
        this.document = document;
        this.targets = targets ?? new List<KeyValueRpc_IdString>();
    }

    public int NameFormatIndex { get; private set; }

    public List<PluginWeb_File> GetMappingFiles()
    {
        return document.Models.Select(m => new PluginWeb_File
        {
            Title = m.RootItem?.DisplayName ?? m.FileName,
            FileName = m.FileName,
            NativeCadName = m.FileName,
            NativeFileGuid = m.Guid.ToString(),
            SourceModelGuid = m.Guid.ToString(),
            FileAssetType = DocumentKind.Model
        }).ToList();
    }

    public List<KeyValueRpc_IdString> GetSourceProperties() => SourceProperties(document);

    /// <summary>Each property name of the models, numbered from 1 in the order first seen.</summary>
    protected static List<KeyValueRpc_IdString> SourceProperties(Document document) =>
        SourceNames(document).Select((name, i) => new KeyValueRpc_IdString(i + 1, name)).ToList();

    private static List<string> SourceNames(Document document) => document.Models.SelectMany(PropertyExtractor.GetDisplayNames).Distinct().ToList();

    public List<KeyValueRpc_IdString> GetTargetProperties() => targets;

    /// <summary>
    /// Keeps the mapping and the typed values; refused (false) when a mapping names a target the
    /// project does not have or a source property no model has, or a change names no open model.
    /// </summary>
    public bool CommitPropertyMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings, int nameFormatIndex)
    {
        List<string> sources = SourceNames(document);
        if (mappings.Any(m => !targets.Any(t => (long)t.Key == (long)m.Key) || !sources.Contains(m.Value))) return false;
        if ((propertyChanges ?? new List<PluginWeb_PropertyChanges>()).Any(c => ModelProperties.FindModel(document, c.Guid) == null)) return false;
        savedMappings = mappings;
        savedChanges = propertyChanges ?? new List<PluginWeb_PropertyChanges>();
        NameFormatIndex = nameFormatIndex;
        return true;
    }

    public List<KeyValueRpc_IdString> GetSavedMappings() => savedMappings;

    /// <summary>The typed values of every file, as target id and text.</summary>
    public List<KeyValueRpc_IdString> GetSavedUserInputMappings() =>
        savedChanges.SelectMany(c => c.Changes ?? new List<KeyValueRpc_IdObject>()).Select(c => new KeyValueRpc_IdString(c.Key, c.ToString())).ToList();

    public bool RevertMappingToInitialState()
    {
        savedMappings = new List<KeyValueRpc_IdString>();
        savedChanges = new List<PluginWeb_PropertyChanges>();
        return true;
    }

    /// <summary>
    /// The value of the source property on each file (file guid and value), or the value the user
    /// typed for the target property on that file.
    /// </summary>
    public List<KeyValueStringString> GetPropertyValuesOnFiles(List<string> fileGuids, string propertyName, EntityId propertyId)
    {
        var values = new List<KeyValueStringString>();
        foreach (string guid in fileGuids)
        {
            KeyValueRpc_IdObject typed = savedChanges.FirstOrDefault(c => c.Guid == guid)?.Changes?.FirstOrDefault(c => (long)c.Key == (long)propertyId);
            Model model = ModelProperties.FindModel(document, guid);
            string value = typed != null ? typed.ToString() : model == null ? null : PropertyExtractor.GetPropertyValue(model, propertyName);
            if (!string.IsNullOrEmpty(value)) values.Add(new KeyValueStringString(guid, value));
        }
        return values;
    }
}
