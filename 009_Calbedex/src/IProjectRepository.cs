/*
 * Project data access where most methods take a projectId and look up names, records, entries,
 * items and item references, many of them by string key. Insert, Delete, Merge and Create change
 * stored data. Export and Import move data out to a path, or in from an import source.
 */
using System;
using System.Collections.Generic;

public interface IProjectRepository
{
    List<string> GetNames(long projectId, NameFilter filter);
    RecordInfo GetRecord(long projectId, string key);
    List<EntryInfo> GetEntries(long projectId);
    ItemList GetItemList(long projectId, long? parentId);
    /// <summary>
    /// GetAll and Delete take no projectId, unlike most members here.
    /// </summary>
    List<ProjectEntry> GetAll();
    void Delete(string key);
    void Insert(string key, long projectId, string name, CaptureKind kind, DateTime timestamp, BoundingBox bounds);
    ItemReference Find(long projectId, string key);
    List<ItemReference> FindAll(long projectId);
    List<EntryInfo> FindEntries(long projectId, string key);
    List<MergeResult> Merge(long projectId, List<OptionsHolder> options);
    CreateResult Create(string name, List<string> tags, string path, long projectId, bool overwrite);
    ItemRecord GetItem(long projectId, string key);
    List<ItemRecord> GetItems(long projectId, string key);
    ExportResult Export(long projectId, DrawingSource source, string path);
    ExportResult Import(long projectId, ImportSource source);
    List<ModelBoundingVolume> GetLinks(long projectId);
}
