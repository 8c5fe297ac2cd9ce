using System.Collections.Generic;

/// <summary>
/// Written for this project from its caller (TreeNodeMapper): a folder's required metadata ids as
/// entity ids; null stays null.
/// </summary>
internal static class MetadataMapper
{
    internal static List<EntityId> Map(List<long> ids) => ids?.ConvertAll(id => (EntityId)id);
}
