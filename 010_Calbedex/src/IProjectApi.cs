using System;
using System.Collections.Generic;

public interface IProjectApi
{
    /// <summary>
    /// The limit caps how many names come back for one project.
    /// </summary>
    List<string> GetNames(long projectId, SizeLimit limit);
    SceneLists GetItemByName(long projectId, string name);
    List<ModelRecord2> GetItems(long projectId);
    ExportHandle GetExportHandle(long projectId, long? fileId);
    List<StorageItem> GetAllItems();
    void DeleteItem(string id);
    /// <summary>
    /// The transform places the captured element in project coordinates; captureDate records when
    /// it was taken, not when it was uploaded.
    /// </summary>
    void CreateItem(string name, long projectId, string path, CaptureElementKind kind, DateTime captureDate, AffineTransform transform);
    NamedCounter GetEntry(long projectId, string name);
    List<NamedCounter> GetEntries(long projectId);
    List<ModelRecord2> FindItems(long projectId, string query);
    List<DocumentRecord> GetDocuments(long projectId, List<ChartLabel> labels);
    /// <summary>
    /// Starts a server-side job over the given file ids. Poll GetStatus or GetStatuses with the
    /// returned job id until the work finishes.
    /// </summary>
    AllocationSummary StartJob(string name, List<string> fileIds, string path, long projectId, bool overwrite);
    FileRecord3 GetStatus(long projectId, string jobId);
    List<FileRecord3> GetStatuses(long projectId, string jobId);
    ShareResult CreateFilteredShare(long projectId, ViewFilterState filter, string name);
    ShareResult CreateShare(long projectId, ShareRequest request);
    List<ValueHolder> GetAssignments(long projectId);
}
