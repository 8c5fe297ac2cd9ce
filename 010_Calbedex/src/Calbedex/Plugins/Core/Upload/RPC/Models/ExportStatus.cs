namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// There is a gap between REFILL_OPTIONS (6) and SUCCESS (10). This enum shares names with
    /// Navisworks.ExportStatus, but the numbers differ, so do not convert between them by value.
    /// </summary>
    public enum ExportStatus
    {
        None = 0,
        FAILED = 1,
        PROCESSING = 2,
        EXPORTING = 3,
        SERVER_REJECTED_AUTHENTICATION = 4,
        CONNECTION_ERROR = 5,
        REFILL_OPTIONS = 6,
        SUCCESS = 10,
        CRITICAL_FAILURE = 11,
        LEVEL_REQUIRED
    }
}
