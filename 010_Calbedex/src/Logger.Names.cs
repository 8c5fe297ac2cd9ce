using System;

/// <summary>
/// The logging calls under the names other parts use: plain Error/Info/Debug/Warn/Warning.
/// </summary>
internal sealed partial class Logger
{
    public static Logger.LogEntry Error(string message, Exception ex) => LogError(message, ex);

    public static Logger.LogEntry Info(string message, Exception ex) => LogInfo(message, ex);

    public static Logger.LogEntry Debug(string message, Exception ex) => LogDebug(message, ex);

    public static Logger.LogEntry Warn(string message, Exception ex) => LogWarning(message, ex);

    public static Logger.LogEntry Warning(string message, Exception ex) => LogWarning(message, ex);
}
