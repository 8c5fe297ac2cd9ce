using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments;

/// <summary>
/// Written for this project from its callers (ClashDetectionPlugin, CommentServiceCommands and the
/// host command sets): the comment plug-in's run. Execute builds the plug-in's services and the
/// comment commands, then runs OnExecute; the pane closing tears them down.
/// </summary>
internal abstract class CommentsPluginBase : IServiceHost
{
    private ISession session;

    private CommentServiceCommands commentCommands;

    protected abstract ISession BuildServices(ref List<CommandRegistryBase> menuItems);

    protected abstract ICommentCreator CreateCommentBackend();

    protected virtual void OnExecute() { }

    protected virtual void OnExecuteComplete() { }

    protected virtual void OnExecuteCompleteTaskAsyncComplete() { }

    protected virtual void OnExecuteTaskAsyncComplete() { }

    protected virtual void OnOnSubscribeApplicationGUIEvents() { }

    protected virtual void OnOnUnSubscribeApplicationGUIEvents() { }

    protected virtual void OnActivated(ValidationEventArgs e) { }

    /// <summary>Warnings the host command sets show in the page.</summary>
    public CommentCommandHost CommandHost => new CommentCommandHost(this);

    public void Execute()
    {
        List<CommandRegistryBase> menuItems = new List<CommandRegistryBase>();
        session = BuildServices(ref menuItems);
        if (session == null)
        {
            return;
        }
        AddCommands(ref menuItems);
        OnOnSubscribeApplicationGUIEvents();
        OnExecute();
        OnExecuteComplete();
    }

    public override void AddCommands(ref List<CommandRegistryBase> commandList)
    {
        base.AddCommands(ref commandList);
        commentCommands = commentCommands ?? new CommentServiceCommands(CreateCommentBackend(), this);
        commandList.Add(commentCommands);
    }

    protected bool IsSignedIn()
    {
        return CalbedexCommandPlugin.IsSignedIn;
    }

    protected void ReleaseResources()
    {
        OnOnUnSubscribeApplicationGUIEvents();
        session = null;
        commentCommands = null;
    }

    public void OpenCommentWindow(EntityId commentId)
    {
        GetSessionHost().ExecuteService<CommentClientService>(session, service => service.ReloadPage());
    }

    public void ShowCommentsDialog()
    {
        GetSessionHost().ExecuteService<CommentClientService>(session, service => service.ReloadPage());
    }
}

/// <summary>
/// Written for this project from its callers: the page's notices for the host command sets.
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
