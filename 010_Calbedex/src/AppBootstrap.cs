/*
 * Turns the plugin manager's static callbacks into this instance's events and runs connect,
 * disconnect and credential lookups against the executing assembly. The constructor sets the
 * manager's log handlers and forwards its completion and status notifications to the private
 * Completed and BusyChanged events. Callers subscribe to those events through the Add and Remove
 * methods. Exceptions are logged innermost first, and three AuthService error types are logged at
 * debug level while any other is fatal.
 */
using System;
using System.Net;
using System.Reflection;
using App.Export;

public sealed class AppBootstrap : IConnectionService
{
    private event EventHandler<TextEventArgs> Completed;
    private event EventHandler<bool> BusyChanged;

    public AppBootstrap()
    {
        ReloadifyPluginManager.LogHandler = LogExceptionChain;
        ReloadifyPluginManager.ErrorLogHandler = LogPluginInvokerMessage;
        // The lambda reads Completed each time it fires, so handlers added after construction
        // still receive the forwarded notifications.
        ReloadifyPluginManager.AddCompleted((sender, args) => Completed?.Invoke(sender, args));
        ReloadifyPluginManager.AddStatusChanged(LoadingScreenStatusChanged);
    }

    private static void LogPluginInvokerMessage(string message)
    {
        _ = Logger.LogError(message, null);
    }

    private static void LogPluginInvokerMessage(string message, Exception ex)
    {
        // The three AuthService error types count as expected failures and go to debug, so they do
        // not raise a fatal entry.
        if (ex is AuthService.TransientError || ex is AuthService.TimeoutError || ex is AuthService.FatalError)
            Logger.LogDebug(message, ex);
        else
            Logger.LogFatal(message, ex);
    }

    /// <summary>
    /// Logs from the innermost exception outward, giving each inner exception its wrapper's
    /// message. For A wrapping B wrapping C, the calls are (B.Message, C), then (A.Message, B),
    /// then (message, A).
    /// </summary>
    private static void LogExceptionChain(string message, Exception ex)
    {
        if (ex.InnerException != null)
            LogExceptionChain(ex.Message, ex.InnerException);
        LogPluginInvokerMessage(message, ex);
    }

    public void AddCompleted(EventHandler<TextEventArgs> handler)
    {
        Completed += handler;
    }

    public void RemoveCompleted(EventHandler<TextEventArgs> handler)
    {
        Completed -= handler;
    }

    public void AddBusyChanged(EventHandler<bool> handler)
    {
        BusyChanged += handler;
    }

    public void RemoveBusyChanged(EventHandler<bool> handler)
    {
        BusyChanged -= handler;
    }

    private void LoadingScreenStatusChanged(object sender, bool success)
    {
        BusyChanged?.Invoke(sender, success);
    }

    public TextEventArgs Connect(string pluginName, Func<string, string> getString, nint hwnd, string key,
        Func<string, string> getStringFailed)
    {
        // The executing assembly is passed so the manager loads the plugin for this assembly, and
        // Disconnect unloads for the same one.
        return ReloadifyPluginManager.CanLoadLocal(pluginName, getString, hwnd, key, getStringFailed, Assembly.GetExecutingAssembly());
    }

    public void Disconnect()
    {
        ReloadifyPluginManager.UnloadLocal(Assembly.GetExecutingAssembly());
    }

    public NetworkCredential GetCredentials()
    {
        // Looks up a generic credential keyed on this assembly's file location.
        return CredentialHelper.GetCredential(Assembly.GetExecutingAssembly().Location, CredentialHelper.LogonType.Generic);
    }
}
