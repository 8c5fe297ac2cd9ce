namespace Calbedex.Plugins.Core.Logging
{
    /// <summary>
    /// Ordered by severity, with None as the highest value, so a threshold of None lets no level
    /// through.
    /// </summary>
    internal enum LogLevel
    {
        Trace = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4,
        Fatal = 5,
        None = 6
    }
}
