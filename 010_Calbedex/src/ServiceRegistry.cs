using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalbeZa.Core.SharedCommands;

/// <summary>
/// Static front of the message-box bridge: the shell handler registered at start-up shows the
/// plugin's message boxes. Callers in other parts name it Dispatcher2.
/// </summary>
internal static class ServiceRegistry
{
    private static ShellHandler handler;

    public static void Register(ShellHandler shellHandler)
    {
        handler = shellHandler;
    }

    public static DialogResult? ShowMessage(string text, string caption, MessageButtons buttons, MessageIcon icon)
    {
        return handler?.CreateWindow(caption, text, buttons, icon);
    }

    public static void ShowMessageBox(string text, string title, MessageBoxCommands.MessageBoxIconType icon, Action onClose, MessageBoxCommands.MessageBoxRequest[] buttons)
    {
        handler?.ShowMessageBox(text, title, icon, onClose, buttons);
    }

    public static void Close()
    {
        handler?.Close();
    }

    public static ShellHandler GetBusyIndicator()
    {
        return handler;
    }
}

/// <summary>
/// Shows message boxes owned by the host's main window, whose handle the first ribbon command
/// passes on.
/// </summary>
internal sealed class ShellHandler
{
    private IntPtr mainWindow;
    private ISession messageWindow;

    /// <summary>
    /// The message-box page's command set: what the page shows and where its button clicks go.
    /// </summary>
    public MessageBoxCommands MessageBox { get; } = new MessageBoxCommands();

    public void ChangeMainWindow(IntPtr handle)
    {
        mainWindow = handle;
    }

    public DialogResult CreateWindow(string title, string message, MessageButtons buttons, MessageIcon icon)
    {
        return System.Windows.Forms.MessageBox.Show(new WindowHandleWrapper(mainWindow), message, title, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
    }

    /// <summary>
    /// Opens the message-box page over the main window; a button click closes it, runs the
    /// button's callback and then onClose.
    /// </summary>
    public void ShowMessageBox(string text, string title, MessageBoxCommands.MessageBoxIconType icon, Action onClose, MessageBoxCommands.MessageBoxRequest[] buttons)
    {
        MessageBox.MessageBoxInfo = new MessageBoxCommands.MessageBoxComponentInfo
        {
            MessageBoxHeaderText = title,
            MessageBoxBodyText = text,
            MessageBoxIconType = icon,
            MessageBoxButtonInfos = buttons.Select((button, id) => new MessageBoxCommands.MessageBoxComponentButtonInfo { ButtonID = id, ButtonText = button.Text, ButtonType = button.ButtonKind }).ToList()
        };
        MessageBox.OnMessageBoxButtonClickAction = id =>
        {
            Close();
            buttons[id].Callback?.Invoke();
            onClose?.Invoke();
        };
        var host = new SessionHost(mainWindow);
        messageWindow = host.CreateSession();
        host.RegisterCommands(messageWindow, new List<CommandRegistryBase> { MessageBox }, new Uri(FeatureFlags.GetCadView().GetSettings().GetWebUrl()));
    }

    public void Close()
    {
        messageWindow?.Stop();
        messageWindow = null;
    }

    /// <summary>
    /// Shows the message while the work in the using block runs; disposing closes it.
    /// </summary>
    public IDisposable ShowBusy(Messages.LocalizedMessage message)
    {
        ShowMessageBox(message.Localize(), string.Empty, MessageBoxCommands.MessageBoxIconType.information, null, new MessageBoxCommands.MessageBoxRequest[0]);
        return new BusyScope(this);
    }

    private sealed class BusyScope : IDisposable
    {
        private readonly ShellHandler owner;

        public BusyScope(ShellHandler owner)
        {
            this.owner = owner;
        }

        public void Dispose()
        {
            owner.Close();
        }
    }
}

/// <summary>
/// A native window handle seen as a WinForms owner window.
/// </summary>
internal sealed class WindowHandleWrapper : IWin32Window
{
    public WindowHandleWrapper(IntPtr handle)
    {
        Handle = handle;
    }

    public IntPtr Handle { get; }
}
