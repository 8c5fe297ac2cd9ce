/*
 * Declares the workspace-level contracts. A host exposes the document, view state, commands and
 * data services, and raises selection, close and error events. A session host starts, stops and is
 * disposed. Smaller contracts cover values, codecs, wizard steps, trees, logging, registries and
 * configuration. IDataServices is the hub from which the project, comment, model, settings and
 * upload APIs are reached.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

public interface IFlagSettings
{
    bool GetFlagOne();
    void SetFlagOne(bool value);
    bool GetFlagTwo();
    void SetFlagTwo(bool value);
    bool GetFlagThree();
    void SetFlagThree(bool value);
}

internal interface IContextSource
{
    IValueHolder GetContextHolder();
}

public interface IWorkspaceHost : IPluginContext
{
    DocumentModel GetDocumentModel();
    IDataServices GetServiceHub();
    ViewState GetViewState();
    CommandHandler GetCommandHandler();
    /// <summary>
    /// Handlers are delegates, so removal only detaches a handler equal to the one added, meaning
    /// the same method on the same target. A freshly created lambda will not match.
    /// </summary>
    void AddSelectionChangedHandler(EventHandler<OperationEventArgs> handler);
    void RemoveSelectionChangedHandler(EventHandler<OperationEventArgs> handler);
    void AddClosedHandler(EventHandler<EventArgs> handler);
    void RemoveClosedHandler(EventHandler<EventArgs> handler);
    void AddErrorHandler(EventHandler<StatusArgs> handler);
    void RemoveErrorHandler(EventHandler<StatusArgs> handler);
    void Refresh();
    void AttachModule(ModuleHandler module);
    void DetachModule(ModuleHandler module);
    void Close();
}

internal interface IValueHolder
{
    bool HasValue();
    object GetValue();
    void ClearValue();
}

internal interface IIterableSource<T> : IContextSource
{
    /// <summary>
    /// A method named GetEnumerator lets foreach iterate this type through the returned
    /// Cursor&lt;T&gt;, provided that type has MoveNext and Current.
    /// </summary>
    Cursor<T> GetEnumerator();
}

internal interface IStringCodec<T>
{
    string EncodeValue(T value);
    /// <summary>
    /// DecodeValue takes object rather than string, so it accepts input other than the strings that
    /// EncodeValue produces.
    /// </summary>
    T DecodeValue(object value);
}

internal interface IInitializable
{
    void Initialize();
}

internal interface INamedItem
{
    string GetName();
    void SetName(string name);
}

internal interface IArgumentInvoker
{
    void InvokeWithArgs(ArgumentDescriptor[] descriptors, object[] values);
}

/// <summary>
/// Extends IDisposable, so a session host can be released with a using block; Stop and Dispose are
/// separate members.
/// </summary>
internal interface ISessionHost : IDisposable
{
    IServiceRegistry GetSession();
    bool IsConnected();
    IWorkspaceHost GetWorkspace();
    ModuleHandler GetHandler();
    void Start();
    void Stop();
    bool IsReady();
    bool CanHandle(SessionRequest request);
    string GetName();
    /// <summary>
    /// The list is passed by ref, so an implementation can add to it or replace the caller's list
    /// reference outright, including with null.
    /// </summary>
    void FillItems(ref List<ServiceCommands> items);
    IntPtr GetNativeHandle();
}

public interface IDataServices
{
    IProjectApi GetProjectApi();
    IBoxCommentApi GetCommentApi();
    IModelApi GetModelApi();
    IEntityNode GetSettingsApi();
    IFileUploader GetUploadApi();
    IProjectApi GetProjectApiForProgram(Calbedex.Plugins.Core.Client.Shared.Models.CadProgram program, string name);
}

internal interface IAsyncSource<T>
{
    Task<T> GetResultAsync();
}

public interface IWorkspaceFactory
{
    IWorkspaceHost GetWorkspaceFor(IServiceRegistry registry);
}

internal interface IWizardStep
{
    /// <summary>
    /// Options has only a setter, so a step receives options but exposes no way to read them back.
    /// </summary>
    WizardOptions Options { set; }
    string Title { get; }
    bool NextEnabled { get; }
    bool SkipPage { get; }
    void Prepare();
    void Finish();
}

internal interface INode
{
    string GetLabel();
    INode Merge(INode other);
    bool IsEmpty();
}

/// <summary>
/// The constraint makes T a class with a public parameterless constructor that implements
/// IRegistrable of itself, so each implementing type names its own type as T.
/// </summary>
internal interface IRegistrable<T> where T : class, IRegistrable<T>, new()
{
    void Register(RepositoryBase repository);
    void Unregister(RepositoryBase repository);
}

internal interface ITree<TNode, TItem>
{
    TNode GetRoot();
    void AddChild(TNode parent, ClashDataSet<TItem> data);
    void SetChildren(ICollection<TItem> children);
    void RemoveNode(TNode node);
}

internal interface ILogChannel
{
    Action<string, Exception> Error { get; set; }
    Action<string> GetLogWriter();
    void SetLogWriter(Action<string> writer);
    string GetSource();
    void SetSource(string source);
    StringPair GetSection(string name);
    StringPair GetOrAddSection(string name, string value, Func<string, string, StringPair> factory);
    string GetSectionName(StringPair section);
}

internal interface IItemRegistry
{
    void RegisterItem(RegistryItem item);
    bool CanRemoveItem(RegistryItem item, RemovalContext context);
}

public interface IEntryBase : IHasProjectScope
{
    string GetKey();
    DateTime? GetTimestamp();
    Calbedex.Plugins.Core.Client.Shared.Models.KeyValueStringString GetPairValue();
}

public interface IWorkspaceAttachment
{
    void Attach(IWorkspaceHost host);
    void Detach();
}

internal interface IProgressView
{
    string GetCaption();
    EntityId? GetSelectedComment();
    void ClearSelection();
    void SetProgress(double progress);
    bool IsBusy();
}

internal interface IConfigReader
{
    string GetConfigString(Calbedex.Plugins.Core.Config.PluginConfigKey key);
    bool GetConfigBool(Calbedex.Plugins.Core.Config.PluginConfigKey key);
    int GetConfigInt(Calbedex.Plugins.Core.Config.PluginConfigKey key);
    double GetConfigDouble(Calbedex.Plugins.Core.Config.PluginConfigKey key);
    IReadOnlyList<CadProgramInfo> GetCadPrograms(Calbedex.Plugins.Core.Client.Shared.Models.CadProgram program);
}

public interface ICadFileInfo
{
    string NativeCadName { get; }
    string Title { get; }
    string FileName { get; }
    string NativeFileGuid { get; }
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_Property GetPropertyIfExists(EntityId id);
}

internal interface IDisciplineUpdater
{
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_DisciplineSelection ApplyDisciplineChanges(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_DisciplineSelection selection, List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges> changes, List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> values);
}
