/*
 * Builds a path under the roaming application-data folder, creates directories when they are
 * missing, and flattens an exception chain into one formatted string. FormatException walks the
 * InnerException links and joins each message and stack trace with resolved strings. It takes the
 * line number from the outermost exception through GetLineNumber.
 */
using System;
using System.Diagnostics;
using System.IO;

internal sealed class AppDataHelpers
{
    public static DirectoryInfo EnsureDirectory(string path)
    {
        // An existing directory is returned unchanged. Otherwise CreateDirectory makes it, along
        // with any missing parent folders.
        var directory = new DirectoryInfo(path);
        if (!directory.Exists)
        {
            directory = Directory.CreateDirectory(path);
        }
        return directory;
    }

    public static string GetAppDataPath()
    {
        return Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create),
            StringResolver.ResolveString(194132276));
    }

    private static int GetLineNumber(Exception exception)
    {
        // Frame 0 of a stack trace built with file info. The result is 0 when there is no frame,
        // and also when no symbol file supplies line data.
        StackFrame frame = new StackTrace(exception, true).GetFrame(0);
        if (frame != null)
        {
            return frame.GetFileLineNumber();
        }
        return 0;
    }

    public static string FormatException(Exception exception)
    {
        string message = exception.Message;
        string stackTrace = exception.StackTrace;
        // This is read before the loop reassigns exception, so the line number belongs to the
        // outermost exception while the type passed to Format is the innermost one.
        int lineNumber = GetLineNumber(exception);
        while (exception.InnerException != null)
        {
            exception = exception.InnerException;
            message = message + StringResolver.ResolveString(194140230) + exception.Message;
            stackTrace = stackTrace + StringResolver.ResolveString(194140282) + exception.StackTrace;
        }
        return string.Format(StringResolver.ResolveString(194140263), message, exception.GetType(), stackTrace, lineNumber);
    }
}
