using System.Collections.Generic;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Maps the open models' properties to the project's disciplines, as the property mapping does.
/// </summary>
internal sealed class DisciplineMappingService : PropertyMappingService
{
    public DisciplineMappingService(Document document, List<KeyValueRpc_IdString> disciplines)
        : base(document, disciplines)
    {
    }

    /// <summary>The active document's property names; the caller asks without an instance.</summary>
    public new static List<KeyValueRpc_IdString> GetSourceProperties() => SourceProperties(Application.ActiveDocument);

    public bool CommitDisciplineMapping(List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> mappings) =>
        CommitPropertyMapping(propertyChanges, mappings, NameFormatIndex);
}
