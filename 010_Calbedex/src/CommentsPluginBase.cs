using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments;

/// <summary>
/// The comment plug-in's run on the web plug-in base. The subclass builds its session and command
/// sets; the comment commands are added to them, and the session closing ends the run.
/// </summary>
internal abstract class CommentsPluginBase : IServiceHost
{
    private ISession session;

    private CommentServiceCommands commentCommands;

    protected abstract ISession BuildServices(ref List<CommandRegistryBase> menuItems);

    protected abstract ICommentCreator CreateCommentBackend();

    protected virtual void OnExecuteComplete() { }

    protected virtual void OnExecuteCompleteTaskAsyncComplete() { }

    protected virtual void OnExecuteTaskAsyncComplete() { }

    protected virtual void OnOnSubscribeApplicationGUIEvents() { }

    protected virtual void OnOnUnSubscribeApplicationGUIEvents() { }

    protected virtual void OnActivated(ValidationEventArgs e) { }

    /// <summary>Notices for the page from the host command sets.</summary>
    public CommentCommandHost CommandHost => new CommentCommandHost(this);

    /// <summary>
    /// Runs the plug-in; with a session the run completes and ends when the session closes, without
    /// one (no pane) it ends at once.
    /// </summary>
    public void Run()
    {
        Execute();
        if (session == null)
        {
            OnExecuteTaskAsyncComplete();
            return;
        }
        OnExecuteComplete();
        session.AddClosed((sender, e) => OnExecuteCompleteTaskAsyncComplete());
    }

    protected sealed override SessionBundle CreateCommandSet()
    {
        List<CommandRegistryBase> commands = new List<CommandRegistryBase>();
        session = BuildServices(ref commands);
        if (session != null)
        {
            AddCommands(ref commands);
        }
        return new SessionBundle { Session = session, Commands = commands };
    }

    protected sealed override void OnInitialized()
    {
        if (session != null)
        {
            OnOnSubscribeApplicationGUIEvents();
        }
    }

    protected sealed override void OnFileAdded(string message, LogSink.FileItem notificationType, int timeout)
    {
        GetSessionHost().ExecuteService<CommentClientService>(session, service => service.SendMessage(message, notificationType, timeout));
    }

    protected internal sealed override void CloseWindow()
    {
        session?.Stop();
    }

    public override void AddCommands(ref List<CommandRegistryBase> commandList)
    {
        base.AddCommands(ref commandList);
        commentCommands = commentCommands ?? new CommentServiceCommands(CreateCommentBackend(), this);
        commandList.Add(commentCommands);
    }

    /// <summary>The folder the plug-in runs from.</summary>
    public static string ResolveSolutionPath()
    {
        return System.IO.Path.GetDirectoryName(typeof(CommentsPluginBase).Assembly.Location);
    }

    protected bool IsSignedIn()
    {
        return CalbedexCommandPlugin.IsSignedIn;
    }

    /// <summary>
    /// The page asks for a comment: the plug-in's session is made the active one, so that the
    /// page's location calls reach this plug-in.
    /// </summary>
    public void OpenCommentWindow(EntityId commentId)
    {
        GetSessionHost().Attach(session);
    }

    public void ShowCommentsDialog()
    {
        GetSessionHost().Attach(session);
    }

    protected new void ReleaseResources()
    {
        OnOnUnSubscribeApplicationGUIEvents();
        base.ReleaseResources();
        session = null;
    }
}

/// <summary>
/// The page's notices for the host command sets; their texts are named entries of the resource
/// table (StaticStrings).
/// </summary>
internal sealed class CommentCommandHost
{
    private readonly CommentsPluginBase host;

    public CommentCommandHost(CommentsPluginBase host)
    {
        this.host = host;
    }

    public void ShowMessage(string message, LogSink.FileItem type, int timeout)
    {
        host.GetSessionHost().ExecuteService<CommentClientService>(host.GetSessionHost().GetActiveSession(), service => service.SendMessage(message, type, timeout));
    }

    public void ShowSelectFileWarning() => ShowMessage(StaticStrings.Get(nameof(ShowSelectFileWarning)), LogSink.FileItem.warning, 10000);

    public void ShowPeelingElementsWarning() => ShowMessage(StaticStrings.Get(nameof(ShowPeelingElementsWarning)), LogSink.FileItem.warning, 10000);

    public void ShowLoadModelWarning() => ShowMessage(StaticStrings.Get(nameof(ShowLoadModelWarning)), LogSink.FileItem.warning, 10000);

    public void ShowClashTestWarning() => ShowMessage(StaticStrings.Get(nameof(ShowClashTestWarning)), LogSink.FileItem.warning, 10000);
}
