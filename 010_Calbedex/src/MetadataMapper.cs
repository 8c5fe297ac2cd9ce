using System.Collections.Generic;

/// <summary>
/// A folder's required metadata ids as entity ids; null stays null.
/// </summary>
internal static class MetadataMapper
{
    internal static List<EntityId> Map(List<long> ids) => ids?.ConvertAll(id => (EntityId)id);
}
