using System;
using System.Windows.Forms;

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
}

/// <summary>
/// Shows message boxes owned by the host's main window, whose handle the first ribbon command
/// passes on.
/// </summary>
internal sealed class ShellHandler
{
    private IntPtr mainWindow;

    public void ChangeMainWindow(IntPtr handle)
    {
        mainWindow = handle;
    }

    public DialogResult CreateWindow(string title, string message, MessageButtons buttons, MessageIcon icon)
    {
        return MessageBox.Show(new WindowHandleWrapper(mainWindow), message, title, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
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
