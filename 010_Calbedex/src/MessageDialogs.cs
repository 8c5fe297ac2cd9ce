/*
 * Shows a modal message box from any thread and returns the button the user pressed. The box is
 * owned by the application's main window when one exists. From a worker thread the call is
 * marshalled to the UI thread, and the result comes back through a captured local.
 */
using System;
using System.Windows;
using System.Windows.Threading;

internal sealed class MessageDialogs
{
    public static MessageBoxResult ShowMessage(string message, string caption, MessageBoxButton buttons, MessageBoxImage icon)
    {
        var result = MessageBoxResult.None;
        // A null caption is replaced by a fixed resolved string, so callers may pass null to get
        // the default title.
        if (caption == null)
        {
            caption = StringResolver.ResolveString(194191043);
        }

        // With no WPF Application object there is no dispatcher or main window, so an unowned box
        // is shown on the calling thread.
        if (Application.Current == null)
        {
            return MessageBox.Show(message, caption, buttons, icon);
        }

        if (Application.Current.Dispatcher.CheckAccess())
        {
            if (Application.Current.MainWindow == null)
            {
                return MessageBox.Show(message, caption, buttons, icon);
            }

            return MessageBox.Show(Application.Current.MainWindow, message, caption, buttons, icon);
        }

        // Invoke blocks until the lambda has run, so result is assigned before it is returned.
        Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
        {
            if (Application.Current.MainWindow == null)
            {
                result = MessageBox.Show(message, caption, buttons, icon);
                return;
            }

            result = MessageBox.Show(Application.Current.MainWindow, message, caption, buttons, icon);
        }));
        return result;
    }
}
