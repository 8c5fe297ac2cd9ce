/*
 * Clash result states 0 to 4, where New is 0 and so is the default.
 */
namespace PluginCore.RPC.Models.ClashModels
{
    public enum ClashResultStatus
    {
        New = 0,
        Active = 1,
        Reviewed = 2,
        Approved = 3,
        Resolved = 4,
    }
}
