using System;

/// <summary>
/// The logging call under the name 009 uses (Diagnostics2 there): lej, the line a failed check
/// writes, at Debug like the one NullCheckFailed writes.
/// </summary>
internal sealed partial class Logger
{
    public static Logger.LogEntry lej(string message, Exception ex) => Log(message, Calbedex.Plugins.Core.Logging.LogLevel.Debug, ex);
}
