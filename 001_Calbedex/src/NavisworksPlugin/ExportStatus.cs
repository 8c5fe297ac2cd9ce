/*
 * Export outcome codes: failures and other non-success outcomes take 1 to 6, and success takes 10.
 */
namespace Calbedex.Plugins.Navisworks
{
    public enum ExportStatus
    {
        FAILED = 1,
        SERVER_REJECTED_AUTHENTICATION = 2,
        CONNECTION_ERROR = 3,
        REFILL_OPTIONS = 4,
        SOMEFAILED = 5,
        CANCELED = 6,
        SUCCESS = 10,
    }
}
