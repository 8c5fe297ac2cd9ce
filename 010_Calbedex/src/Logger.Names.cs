using System;

/// <summary>
/// The logging calls under the names other parts use: plain Error/Info/Debug/Warn/Warning, and the
/// obfuscated dss..dsx (the declaration order of LogError..LogTrace in Logger.cs).
/// </summary>
internal sealed partial class Logger
{
    public static Logger.LogEntry Error(string message, Exception ex) => LogError(message, ex);

    public static Logger.LogEntry Info(string message, Exception ex) => LogInfo(message, ex);

    public static Logger.LogEntry Debug(string message, Exception ex) => LogDebug(message, ex);

    public static Logger.LogEntry Warn(string message, Exception ex) => LogWarning(message, ex);

    public static Logger.LogEntry Warning(string message, Exception ex) => LogWarning(message, ex);

    public static Logger.LogEntry dss(string message, Exception ex) => LogError(message, ex);

    public static Logger.LogEntry dst(string message, Exception ex) => LogDebug(message, ex);

    public static Logger.LogEntry dsu(string message, Exception ex) => LogInfo(message, ex);

    public static Logger.LogEntry dsv(string message, Exception ex) => LogWarning(message, ex);

    public static Logger.LogEntry dsw(string message, Exception ex) => LogFatal(message, ex);

    public static Logger.LogEntry dsx(string message, Exception ex) => LogTrace(message, ex);
}
