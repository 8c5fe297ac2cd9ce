/*
 * Declares the contracts between the plugin and its UI layers: a no-argument callback, toggle
 * event data, a button-set enum, and interfaces for web sessions, web view hosts, dialog and
 * message bridges, plugin hosting, comment boxes, custom buttons and property holders. Only
 * signatures appear here, so any rules about call order or threading come from the implementers.
 * The handler pairs follow the add/remove pattern, where removal matches by delegate equality, so
 * callers should remove the same delegate they added.
 */
using System;
using System.Collections.Generic;
using System.Net;

public delegate void Callback();

internal sealed class ToggleEventArgs : EventArgs
{
    public bool IsVisible;
    public bool IsEnabled;
}

/// <summary>
/// Values are explicit and skip 2, so casting 2 gives an unnamed value that matches no member; OK,
/// at 0, is the default.
/// </summary>
public enum DialogButtons
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4
}

internal interface IWebSession
{
    void AddResultHandler(EventHandler<DocumentPanel> handler);
    void RemoveResultHandler(EventHandler<DocumentPanel> handler);
    void AddStateHandler(EventHandler<bool> handler);
    void RemoveStateHandler(EventHandler<bool> handler);
    /// <summary>
    /// Takes two string-to-string callbacks, one for a single requested file and one for all files.
    /// The window handle and origin are passed through to the implementation.
    /// </summary>
    DocumentPanel CreateSession(string title, Func<string, string> onFileRequested, IntPtr hwnd, string origin, Func<string, string> onAllFilesRequested);
    void Reset();
    NetworkCredential GetCredentials();
}

internal interface IWebViewHost
{
    void AddResultHandler(EventHandler<DocumentPanel> handler);
    void RemoveResultHandler(EventHandler<DocumentPanel> handler);
    void AddStateHandler(EventHandler<bool> handler);
    void RemoveStateHandler(EventHandler<bool> handler);
    bool IsReady();
    DocumentPanel CreateView(IntPtr hwnd);
    void Shutdown();
}

internal interface IWebView2Bridge
{
    void ShowPrompt(string script, Func<string, object[], string> onInvoke, Action<Action> dispatch);
    void ClearPrompts();
    void ShowMessage(
        string header,
        string message,
        TalbeZa.Core.SharedCommands.MessageBoxCommands.MessageBoxKind kind,
        Action onCloseAction,
        TalbeZa.Core.SharedCommands.MessageBoxCommands.MessageBoxButton[] buttons
    );
    void ShowMessage(MessageRequest request);
    void ShowConfirm(
        string header,
        string message,
        TalbeZa.Core.SharedCommands.MessageBoxCommands.MessageBoxKind kind,
        Action onCloseAction,
        TalbeZa.Core.SharedCommands.MessageBoxCommands.MessageBoxButton[] buttons
    );
    /// <summary>
    /// Returns a nullable result, so callers must handle null as well as the named results.
    /// </summary>
    TalbeZa.Core.SharedCommands.MessageBoxCommands.MessageBoxResult? ShowDialogResult(string header, string message, string title, string confirmText, string cancelText);
    IUploadSession GetWindowState(DialogWindow.Mode mode);
    void SetWindowState(DialogWindow.Mode mode);
    void SetFlags(bool first, bool second);
    void ResetState();
    NotificationHandle ShowNotification(string title, string message, DialogButtons buttons, DialogIcon icon);
}

internal interface IDialogHost
{
    void RegisterAction(string name, Action action);
    void RegisterDismissAction(string name, Action action);
    void Close();
}

public interface IPluginHost2 : IDisposable
{
    void AddClosedHandler(EventHandler handler);
    void RemoveClosedHandler(EventHandler handler);
    string GetSessionId();
    void Dispatch(LogSeverity severity, string message, LogTarget target);
    /// <summary>
    /// The new() and BaseClientService constraints let an implementation create the service itself
    /// before handing it to the action.
    /// </summary>
    void UseService<ClientServiceType>(Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    void Initialize();
    /// <summary>
    /// Only types that derive from ServiceCommands are accepted, so each registered command set
    /// carries a CommandsNamespace.
    /// </summary>
    void RegisterCommands<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : ServiceCommands;
    void Navigate(Uri uri);
    void Show();
    bool IsReady();
    IntPtr GetWindowHandle();
    void SetOwner(IntPtr hwnd);
}

internal interface ICommentBox
{
    void BoxCommentShow(EntityId id);
    void BoxCommentAdd();
}

public interface ICustomButtonProvider
{
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomButton GetCustomButton();
    void SetButtonCommands(ButtonContext context, List<string> commands);
}

public interface IPluginCommandHandler
{
    void Execute(IPluginCallbacks callbacks, ButtonContext context, List<BoxProperty> properties);
}

internal interface IItemHandler
{
    void HandleItem(ItemData item);
    void SetLabel(string label);
}

internal interface IPropertyHolder
{
    string GetLabel();
    EntityId? GetSelection();
    void Refresh();
    void SetOpacity(double opacity);
    bool HasChanges();
}
