/*
 * Interfaces that keep service implementations behind contracts: file mapping, chunked stream
 * copy, dialogs, progress tracking, a host window, request resolution, model building,
 * serialization, navigation and the client connection. IRecordResolver turns each request type
 * into its matching response type, and IStreamCopier reports copied bytes through an
 * IProgressSink.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal interface IFileMappingService
{
    /// <summary>
    /// The tuple from SplitFileMappings holds upload items first and document summaries second, the
    /// same two list types that BuildLocalFileMappings accepts.
    /// </summary>
    List<PluginWeb_LocalFileMappingData> BuildLocalFileMappings(List<BimFileSource> sources, List<AssetEntry2> assets, List<UploadItem> uploadItems, List<DocumentSummary> documents);
    (List<UploadItem>, List<DocumentSummary>) SplitFileMappings(List<PluginWeb_LocalFileMappingData> mappings);
    List<UploadItem> GetUploadFiles();
    List<DocumentSummary> GetUploadFolders();
}


internal interface IStreamCopier
{
    /// <summary>
    /// offset and length select the byte range of source, and progress is passed in so that each
    /// chunk can report through IProgressSink.Report.
    /// </summary>
    void CopyChunk(Stream source, Stream target, long offset, long length, IProgressSink progress);
}






internal interface IDialogService
{
    /// <summary>
    /// invoke receives a name and an argument array and returns a string reply, while dispatch
    /// receives work as an Action, so the caller's delegate decides where that work runs.
    /// </summary>
    void RunScript(string script, Func<string, object[], string> invoke, Action<Action> dispatch);
    void Close();
    void ShowMessage(string title, string message, MessageBoxIconType2 icon, Action onClosed, MessageBoxRequest[] buttons);
    void ShowMessage(MessageArgs args);
    void ShowConfirmBox(string title, string message, MessageBoxIconType2 icon, Action onClosed, MessageBoxRequest[] buttons);
    MessageBoxAnswer? ShowDialog(string title, string message, string confirmText, string cancelText, string detail);
    IImportSession CreateView(Messages.LocalizedMessage message);
    void RemoveView(Messages.LocalizedMessage message);
    void SetBusy(bool busy, bool cancelable);
    void Reset();
    DialogResult CreateWindow(string title, string message, MessageButtons buttons, MessageIcon icon);
}



internal interface IProgressTracker
{
    string GetName();
    EntityId? GetStatus();
    void Reset();
    void SetProgress(double progress);
    bool IsRunning();
}









public interface IWindowHost
{
    string Title { get; set; }
    double GetMinHeight();
    void SetMinHeight(double height);
    System.Windows.SizeToContent GetSizeToContent();
    void SetSizeToContent(System.Windows.SizeToContent sizeToContent);
    double Width { get; set; }
    /// <summary>
    /// A handler can set Cancel on its CancelEventArgs to ask that the close be stopped.
    /// </summary>
    void AddClosing(CancelEventHandler handler);
    void RemoveClosing(CancelEventHandler handler);
    bool? GetDialogResult();
    bool? GetAccepted();
    void SetDialogResult(bool? result);
    void Close();
    WindowOwner GetOwner();
}

/// <summary>
/// Each method takes one request type and returns its own result type. ResolveFolderTree and
/// ResolveBan line up with the RequestBase&lt;T&gt; arguments of ProjectQuery and
/// ProjectLookupRequest.
/// </summary>
internal interface IRecordResolver
{
    UploadSettings2 ResolveVd(SiteRightsRecord record);
    AccessibleProjectsData ResolveAccessibleProjects(AccessibleProjectsRequest request);
    ProjectHolder ResolveXp(ProjectHolderRequest request);
    FolderTree ResolveFolderTree(ProjectQuery query);
    LanguageEntry ResolveAsz(LanguageRequest request);
    ProjectEntity ResolveQi(ProjectRecord record);
    RecentProjectState ResolveFz(RecentProjectRequest request);
    ProjectModel ResolveBjg(ProjectNotice notice);
    ResponseData ResolveUploadData(UploadDataRequest request);
    ProjectLookupResult ResolveBan(ProjectLookupRequest request);
    ProjectContextState ResolveKg(ProjectRequest request);
    OperationResult ResolveOa(OperationRequest request);
    FlowSettings ResolveHh(ProjectContext2 context);
    ValidationReport ResolveValidationReport(ValidationReportRequest request);
    EnumResponse ResolveAan(BuildingModelRequest request);
    FolderListing ResolveLc(FolderRequest request);
}




internal interface IModelFactory
{
    UserProfile GetCau(ProjectInfo info);
    ProjectReferenceModel GetRx(ProjectReference reference);
    ProjectFile GetJb(ProjectFileInfo info);
    ExistingFileItem GetBrl(ExistingFileRecord record);
    FileListResponse GetAie(FileListRecord record);
    FileHashInfo GetBtg(FileHashRecord record);
    DownloadableFile GetAgu(ProjectFileKey key);
}


internal interface IProgressSink
{
    /// <summary>
    /// done and total share a unit, so 512 and 2048 mean a quarter is finished, and total is sent
    /// with every call rather than set once.
    /// </summary>
    void Report(long done, long total);
}

internal interface ISerializer<T>
{
    string Serialize(T value);
    /// <summary>
    /// Deserialize takes object rather than string, so its input is not limited to what Serialize
    /// produces.
    /// </summary>
    T Deserialize(object value);
}

internal interface INavigationHandler
{
    void NavigateToNode(IElementNode node);
    void Navigate(string url);
}

internal interface IStreamWriter
{
    void WriteStream(Stream stream);
}





internal interface IValueHolder
{
    object GetValue();
    void SetValue(object value);
}





/// <summary>
/// The context is disposable, so its owner must dispose it when finished. Connection and
/// authentication are reported separately, by IsConnected and IsAuthenticated.
/// </summary>
internal interface IClientContext : IDisposable
{
    ISessionHost GetSessionHost();
    bool IsConnected();
    ICadView GetAdapter();
    UploadJob GetSettings();
    void Connect();
    void Disconnect();
    bool IsAuthenticated();
    bool TryRun(ClientRequest request);
    string GetToken();
    /// <summary>
    /// The list is passed by ref, so the implementation may replace it, and callers should read the
    /// variable again after the call.
    /// </summary>
    void LoadCommands(ref List<CommandRegistryBase> commands);
    IntPtr GetNativeHandle();
}


