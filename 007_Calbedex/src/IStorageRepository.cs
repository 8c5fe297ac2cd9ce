using System;
using System.Collections.Generic;
using System.IO;

public interface IStorageRepository
{
    List<string> GetNamesFor(long projectId, NameFilter filter);
    ScanInfo GetScanInfo(long projectId, string name);
    List<BimBuilding> GetBuildings(long projectId);
    /// <summary>
    /// A null revisionId selects no particular revision.
    /// </summary>
    RevisionInfo GetRevision(long projectId, long? revisionId);
    List<StorageGroup> GetAllGroups();
    void RemoveEntry(string id);
    void RegisterScan(string name, long projectId, string path, ScanFormat format, DateTime capturedAt, ScanMetadata metadata);
    StorageRecord FindRecord(long projectId, string name);
    List<StorageRecord> GetRecords(long projectId);
    List<BimBuilding> GetEntriesByName(long projectId, string name);
    List<CalbedexLevel> GetFilteredItems(long projectId, List<LevelFilter> filters);
    JobInfo CreateJob(string name, List<string> items, string target, long projectId, bool overwrite);
    BlobInfo GetBlob(long projectId, string name);
    List<BlobInfo> GetBlobs(long projectId, string name);
    FileSegment SaveRecord(long projectId, RecordData data, string name);
    FileSegment SaveRecordAlt(long projectId, RecordDataAlt data);
    List<StorageLink> GetLinks(long projectId);
}
