/*
 * Severity levels 0 to 4, rising from Low to VeryCritical.
 */
namespace PluginCore.RPC
{
    public enum SeverityEnum
    {
        Low = 0,
        Moderate = 1,
        High = 2,
        Critical = 3,
        VeryCritical = 4,
    }
}
