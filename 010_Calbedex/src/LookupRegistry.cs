/*
 * Maps ids to GUID strings and separately stores file entries keyed by their Id text, so FindEntry
 * resolves an id through its GUID to an entry. Null or empty inputs are logged and ignored.
 */
using System.Collections.Generic;

public sealed class LookupRegistry
{
  private readonly Dictionary<string, string> registeredGuidsById = new Dictionary<string, string>();
  private readonly Dictionary<string, BoxFileInfo> registeredEntriesById = new Dictionary<string, BoxFileInfo>();

  public void SetValue(string id, string guid)
  {
    if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(guid))
    {
      Logger.LogDebug("ID or GUID is null or empty: " + id + " -> " + guid + ".", null);
      return;
    }
    // Setting an id again overwrites its earlier GUID.
    registeredGuidsById[id] = guid;
  }

  public void RemoveValue(string id)
  {
    if (string.IsNullOrEmpty(id))
    {
      Logger.LogDebug("ID is null or empty: " + id + ".", null);
      return;
    }
    registeredGuidsById.Remove(id);
  }

  public bool MatchesValue(string id, string guid)
  {
    if (string.IsNullOrEmpty(guid))
    {
      Logger.LogDebug("Could not find GUID for " + id + " -> " + guid + ".", null);
      return false;
    }
    // True only if some other id already holds this GUID; a GUID held by this id alone counts as
    // unregistered and is logged as an error.
    foreach (var pair in registeredGuidsById)
    {
      if (pair.Value == guid && pair.Key != id)
        return true;
    }
    Logger.LogError("GUID is not registered: " + id + " -> " + guid + ".", null);
    return false;
  }

  public void RegisterEntries(IEnumerable<BoxFileInfo> entries)
  {
    if (entries == null)
      return;
    foreach (var entry in entries)
    {
      if (entry == null || !entry.Id().HasValue)
        continue;
      // A later entry with the same Id replaces an earlier one.
      registeredEntriesById[entry.Id().ToString()] = entry;
    }
  }

  public BoxFileInfo FindEntry(string id)
  {
    if (string.IsNullOrEmpty(id))
      return null;
    if (registeredGuidsById.TryGetValue(id, out var guid))
      return registeredEntriesById.TryGetValue(guid, out var entry) ? entry : null;
    Logger.LogDebug("No entry with ID " + id + ".", null);
    return null;
  }

  public bool ContainsAnyKey(List<string> ids)
  {
    if (ids == null)
    {
      Logger.LogDebug("IDs are null", null);
      return false;
    }
    foreach (var id in ids)
    {
      if (string.IsNullOrEmpty(id))
        continue;
      if (registeredGuidsById.ContainsKey(id))
        return true;
    }
    return false;
  }
}
