/*
 * Implements the message bridge with every member doing nothing. Void members return at once and
 * ignore their arguments, so callbacks such as onClosed, handlers and dispatchers are never
 * invoked. Members with results return fixed values: no input choice, a new no-op upload session
 * per call, and a Closed notification result.
 */
using System;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

internal sealed class MessageBoxBridge : IMessageBridge
{
    public void RegisterScriptHandler(string name, Func<string, object[], string> handler, Action<Action> dispatcher)
    {
    }

    public void Shutdown()
    {
    }

    public void ShowMessageBox(string title, string message, MessageBoxStyle style, Action onClosed, params MessageBoxButtonEntry[] buttons)
    {
    }

    public void ShowDialog(DialogRequest request)
    {
    }

    public void ShowMessageBoxAsync(string title, string message, MessageBoxStyle style, Action onClosed, params MessageBoxButtonEntry[] buttons)
    {
    }

    public MessageBoxChoice? PromptForInput(string title, string message, string defaultValue, string acceptText, string cancelText)
    {
        return null;
    }

    public IUploadSession ResolveCommand(UploadSettings.UploadOptions options)
    {
        return new NoOpUploadSession();
    }

    public NotificationResult ShowNotification(string title, string message, ButtonSet buttons, MessageIcon icon)
    {
        return NotificationResult.Closed;
    }

    public void ExecuteCommand(UploadSettings.UploadOptions options)
    {
    }

    public void RefreshView()
    {
    }

    public void SetToolbarState(bool enabled, bool busy = false)
    {
    }
}
