/*
 * Clash test states 0 to 3, where New is 0 and so is the default.
 */
namespace PluginCore.RPC.Models.ClashModels
{
    public enum ClashTestStatus
    {
        New = 0,
        Old = 1,
        Partial = 2,
        Complete = 3,
    }
}
