// Stand-in for the cloud service's session client (an IProjectApi), whose server address is a
// hidden string: no server is reached. It answers from in-memory stores that a test or the host
// stand-in fills (the host: the model file's projects); the members no built code calls say so.
using System;
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class SessionClient : IProjectApi
{
    /// <summary>The signed-in user's projects.</summary>
    public static readonly List<StorageItem> Projects = new List<StorageItem>();

    /// <summary>The capture groups of each project.</summary>
    public static readonly Dictionary<long, List<NamedCounter>> CaptureGroups = new Dictionary<long, List<NamedCounter>>();

    /// <summary>The item names of each project or folder.</summary>
    public static readonly Dictionary<long, List<string>> Names = new Dictionary<long, List<string>>();

    /// <summary>What was sent: created items and the logger's live lines.</summary>
    public static readonly List<object[]> Sent = new List<object[]>();

    public SessionClient(string hostName, CadProgram program, string accessCode, TimeSpan timeout)
    {
    }

    public List<StorageItem> GetAllItems()
    {
        return Projects.ToList();
    }

    public List<NamedCounter> GetEntries(long projectId)
    {
        return CaptureGroups.TryGetValue(projectId, out List<NamedCounter> groups) ? groups.ToList() : new List<NamedCounter>();
    }

    public List<string> GetNames(long projectId, SizeLimit limit)
    {
        return Names.TryGetValue(projectId, out List<string> names) ? names.Take(limit.GetMaxSize()).ToList() : new List<string>();
    }

    public void CreateItem(string name, long projectId, string path, CaptureElementKind kind, DateTime captureDate, AffineTransform transform)
    {
        Sent.Add(new object[] { name, projectId, path, kind, captureDate, transform });
    }

    public void DeleteItem(string id)
    {
        Sent.Add(new object[] { id });
    }

    public SceneLists GetItemByName(long projectId, string name) => throw NotServed();
    public List<ModelRecord2> GetItems(long projectId) => throw NotServed();
    public ExportHandle GetExportHandle(long projectId, long? fileId) => throw NotServed();
    public NamedCounter GetEntry(long projectId, string name) => throw NotServed();
    public List<ModelRecord2> FindItems(long projectId, string query) => throw NotServed();
    public List<DocumentRecord> GetDocuments(long projectId, List<ChartLabel> labels) => throw NotServed();
    public AllocationSummary StartJob(string name, List<string> fileIds, string path, long projectId, bool overwrite) => throw NotServed();
    public FileRecord3 GetStatus(long projectId, string jobId) => throw NotServed();
    public List<FileRecord3> GetStatuses(long projectId, string jobId) => throw NotServed();
    public ShareResult CreateFilteredShare(long projectId, ViewFilterState filter, string name) => throw NotServed();
    public ShareResult CreateShare(long projectId, ShareRequest request) => throw NotServed();
    public List<ValueHolder> GetAssignments(long projectId) => throw NotServed();

    internal static NotSupportedException NotServed()
    {
        return new NotSupportedException("not served by the stand-in: no built code calls it");
    }
}
