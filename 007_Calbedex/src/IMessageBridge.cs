using System;
using System.Collections.Generic;
using System.IO;

internal interface IMessageBridge
{
    /// <summary>
    /// The dispatcher receives each handler call as an Action, which lets the host run handlers on
    /// a chosen thread, such as the UI thread.
    /// </summary>
    void RegisterScriptHandler(string name, Func<string, object[], string> handler, Action<Action> dispatcher);
    void Shutdown();
    /// <summary>
    /// onClosed runs when the box closes; the button entries decide what the box offers to the
    /// user.
    /// </summary>
    void ShowMessageBox(string title, string message, MessageBoxKind kind, Action onClosed, MessageBoxButtonEntry[] buttons);
    void ShowDialog(DialogRequest request);
    /// <summary>
    /// Works like ShowMessageBox, but the caller continues without waiting for the box to close.
    /// </summary>
    void ShowNonBlockingMessageBox(string title, string message, MessageBoxKind kind, Action onClosed, MessageBoxButtonEntry[] buttons);
    /// <summary>
    /// Returns null when no choice is produced, so callers must handle a missing result.
    /// </summary>
    MessageBoxChoice? PromptForInput(string title, string message, string defaultValue, string okText, string cancelText);
    /// <summary>
    /// Resolves a session from the options without running it; ExecuteCommand runs the upload
    /// directly.
    /// </summary>
    IUploadSession ResolveCommand(UploadSettings.UploadOptions options);
    void ExecuteCommand(UploadSettings.UploadOptions options);
    void SetToolbarState(bool enabled, bool visible);
    void RefreshView();
    NotificationHandle ShowNotification(string title, string message, ButtonSet buttons, MessageIcon icon);
}
