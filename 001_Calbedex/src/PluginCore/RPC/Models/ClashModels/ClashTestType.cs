/*
 * Clash test kinds 0 to 4, where Hard is 0 and so is the default.
 */
namespace PluginCore.RPC.Models.ClashModels
{
    public enum ClashTestType
    {
        Hard = 0,
        HardConservative = 1,
        Clearance = 2,
        Duplicate = 3,
        Custom = 4,
    }
}
