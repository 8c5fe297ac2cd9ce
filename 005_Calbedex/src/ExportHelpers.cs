using System;
using LogHub = ServiceRegistry;
using DialogButtons = MessageButtons;
using DialogAnswer = System.Windows.Forms.DialogResult;
using UserAbortException = System.OperationCanceledException;

internal static partial class ExportHelpers
{
    /// <summary>
    /// Warns about the given extension and throws UserAbortException if the user picks Cancel.
    /// Closing the dialog without an answer counts as continue.
    /// </summary>
    public static void ThrowIfCancelled(string fileExtension)
    {
        if (LogHub.ShowMessage(
                Logger.Warn(ResourceStringCache.GetString(-1250845898) + fileExtension + ResourceStringCache.GetString(-1250845870), null).Message,
                ResourceStringCache.GetString(-1250845736), DialogButtons.OKCancel, MessageIcon.Exclamation).GetValueOrDefault() ==
            DialogAnswer.Cancel)
        {
            throw new UserAbortException(ResourceStringCache.GetString(-1250845898) + fileExtension + ResourceStringCache.GetString(-1250845704));
        }
    }

    /// <summary>
    /// Will call the specified method and log any exceptions.
    /// It will then return the result of the specified method, or the defaults value if an exception is logged.
    /// </summary>
    public static T RunSafely<T>(Func<T> action, T defaultValue)
    {
        T result;
        try
        {
            result = action();
        }
        catch (Exception ex)
        {
            Logger.Error(ex.Message, ex);
            result = defaultValue;
        }

        return result;
    }

    /// <summary>
    /// Will log all unhandled exceptions of the application domain.
    /// </summary>
    public static void RegisterUnhandledHandler()
    {
        Logger.Info(ResourceStringCache.GetString(-1250846178), null);
        // This handler only logs. It cannot prevent termination when IsTerminating is true. Each
        // call adds another handler, so repeated registration logs the same exception repeatedly.
        AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
        {
            string message = ResourceStringCache.GetString(-1250845451) +
                          (args.IsTerminating ? ResourceStringCache.GetString(-1250845905) : string.Empty);
            Logger.LogEntry entry = Logger.Info(message,
                args.ExceptionObject as Exception);
        };
    }
}
