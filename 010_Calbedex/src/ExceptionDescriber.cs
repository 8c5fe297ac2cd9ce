/*
 * Formats an exception's throw site as the top frame's declaring type full name and method name,
 * joined by a resolved separator, plus its line number, in a resolved format string.
 */
using System;
using System.Diagnostics;

internal static class ExceptionDescriber
{
    public static string DescribeException(this Exception exception)
    {
        int lineNumber = GetTopFrameLine(exception, out var frame);
        var method = frame.GetMethod();
        string location = string.Empty;
        if (method != null)
        {
            location = method.DeclaringType?.FullName + StringResolver.ResolveString(194123022) + method.Name;
        }
        return string.Format(StringResolver.ResolveString(194132324), location, lineNumber);
    }

    private static int GetTopFrameLine(this Exception exception, out StackFrame frame)
    {
        // File info is needed for a line number; without symbol files GetFileLineNumber returns 0.
        StackTrace trace = new StackTrace(exception, fNeedFileInfo: true);
        frame = trace.GetFrame(0);
        return frame.GetFileLineNumber();
    }
}
