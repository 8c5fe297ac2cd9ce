/*
 * Declares the contracts between the plugin and its host application and UI. IPluginHost keeps
 * IPluginHost2 sessions, which can be looked up by name, as the active one or as the last one, and
 * registers command lists for them. IPluginContext and IPluginSession describe one plugin instance
 * with a start/stop life cycle and its services. IDocumentHost exposes the open document's
 * services and selection, load and close notifications, while IUiBridge, IDialogWindow and
 * IWizardPage cover message boxes, windows and wizard steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Upload.RPC.Models;

public interface IDocumentSession : IDisposable {
    void Open(Messages.FormattedMessage message);
    void SetTitle(string title);
    void Save();
    void SetReadOnly(bool readOnly);
}

public interface IDocumentHost : IEnvironmentInfo {
    ads GetModelService();
    IApplicationContext GetViewService();
    als GetLayerService();
    bwv GetSelectionService();
    /// <summary>
    /// Each Add method has a Remove partner taking the same handler type, so a subscription made
    /// here can be undone with the matching Remove call.
    /// </summary>
    void AddSelectionChangedHandler(EventHandler<ModelChangedEventArgs> handler);
    void RemoveSelectionChangedHandler(EventHandler<ModelChangedEventArgs> handler);
    void AddLoadedHandler(EventHandler<EventArgs> handler);
    void RemoveLoadedHandler(EventHandler<EventArgs> handler);
    void AddClosedHandler(EventHandler<rj> handler);
    void RemoveClosedHandler(EventHandler<rj> handler);
    void Refresh();
    void Attach(ItemValue value);
    void Detach(ItemValue value);
    void ResetState();
}

internal interface IServiceSource {
    ServiceSettings GetSettings();
}


internal interface IPluginSession : IPluginContext, IDisposable {
    abo GetDocumentService();
    bsd GetMetadataService();
    biz GetSyncService();
    sr GetStorage();
    bool TryExecute(string command, EntityId entityId, object argument, bool silent);
    void SubmitFiles(List<PluginWeb_File> files);
}

internal interface IPluginContext : IDisposable {
    IPluginHost GetPluginHost();
    bool IsReady();
    IDocumentHost GetDocument();
    ItemValue GetItemValue();
    void Start();
    void Stop();
    bool IsBusy();
    bool CanHandle(afh request);
    string GetPluginId();
    /// <summary>
    /// The list is passed by ref, so an implementation may add to it or replace it outright;
    /// callers must read their variable again after the call.
    /// </summary>
    void CollectCommands(ref List<CommandBase> commands);
    nint GetHandle();
}

public interface IPluginHost : IDisposable {
    void OpenSession(IPluginHost2 session);
    void CloseSessions();
    /// <summary>
    /// CommandType is constrained to CommandBase, so every entry in a registered list carries a
    /// CommandsNamespace.
    /// </summary>
    void RegisterCommands<CommandType>(IPluginHost2 session, List<CommandType> commands, Uri source) where CommandType : CommandBase;
    void CloseSession(IPluginHost2 session);
    IPluginHost2 GetSession(string name);
    IPluginHost2 GetActiveSession();
    IPluginHost2 GetLastSession();
    void ClearSessions();
    /// <summary>
    /// The new() constraint means a ClientServiceType instance can be created with a parameterless
    /// constructor; the action receives that instance.
    /// </summary>
    void UseClientService<ClientServiceType>(IPluginHost2 session, Action<ClientServiceType> action) where ClientServiceType : BaseClientService, new();
    bool HasSession(IPluginHost2 session);
    void CloseSessionByName(string name);
    nint GetHandle();
}

public interface IViewFactory {
    IDocumentHost CreateHost(IPluginHost host);
}

public interface IDialogWindow {
    string Title {
        get;
        set;
    }
    double GetHeight();
    void SetHeight(double height);
    /// <summary>
    /// Height and SizeToContent are reached through methods while Title and Width are properties;
    /// SizeToContent is the WPF window sizing mode.
    /// </summary>
    System.Windows.SizeToContent GetSizeToContent();
    void SetSizeToContent(System.Windows.SizeToContent sizeToContent);
    double Width {
        get;
        set;
    }
    /// <summary>
    /// A CancelEventHandler receives CancelEventArgs, whose Cancel flag a handler can set to stop
    /// the window from closing.
    /// </summary>
    void AddClosingHandler(CancelEventHandler handler);
    void RemoveClosingHandler(CancelEventHandler handler);
    bool? GetDialogResult();
    bool? IsResultSet();
    void SetDialogResult(bool? result);
    void Activate();
    alt GetParentWindow();
}

public interface IViewAttachable {
    void BindDocument(IDocumentHost host);
    void Unbind();
}

internal interface IUiBridge {
    /// <summary>
    /// handler receives a string and an object array and returns a string; dispatcher takes an
    /// Action, so the implementation chooses where and when that work runs.
    /// </summary>
    void RegisterBridge(string name, Func<string, object[], string> handler, Action<Action> dispatcher);
    void CloseAll();
    void ShowMessageBox(string title, string message, Calbedex.WebView2.Core.SharedCommands.MessageBoxCommands.chz kind, Action onClose, Calbedex.WebView2.Core.SharedCommands.MessageBoxCommands.cia[] buttons);
    void ShowMessageBox(buv request);
    void ShowConfirm(string title, string message, Calbedex.WebView2.Core.SharedCommands.MessageBoxCommands.chz kind, Action onClose, Calbedex.WebView2.Core.SharedCommands.MessageBoxCommands.cia[] buttons);
    /// <summary>
    /// The result is nullable, so callers must handle the case where no choice value comes back.
    /// </summary>
    Calbedex.WebView2.Core.SharedCommands.MessageBoxCommands.chy? ShowChoice(string title, string message, string firstOption, string secondOption, string thirdOption);
    IDocumentSession GetWindowHost(Messages.FormattedMessage message);
    void OpenWindow(Messages.FormattedMessage message);
    void SetFlags(bool first, bool second);
    void Flush();
    cfe CreateView(string title, string message, MessageButtons buttons, MessageBoxIcon icon);
}

internal interface ISessionController {
    void ApplyConfig(kj config);
    void SetStatus(string status);
}

internal interface IWizardPage {
    /// <summary>
    /// Options is write-only: a page receives it but offers no getter.
    /// </summary>
    ahw Options {
        set;
    }
    string Title {
        get;
    }
    bool NextEnabled {
        get;
    }
    bool SkipPage {
        get;
    }
    void OnEnter();
    void OnLeave();
}

public interface IUserProvider {
    EntityId GetCurrentUser();
}

public interface IPropertySource {
    string NativeCadName {
        get;
    }
    string Title {
        get;
    }
    string FileName {
        get;
    }
    string NativeFileGuid {
        get;
    }
    PluginWeb_Property GetPropertyIfExists(EntityId id);
}

public interface IModelInfo : IIdentifiable {
    Double3 GetOrigin();
    Double3 GetDirection();
    double GetScale();
    bool IsEnabled();
}

internal interface INamedObject {
    string GetName();
    void SetName(string name);
}
