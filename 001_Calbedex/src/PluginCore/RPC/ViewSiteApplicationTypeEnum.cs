/*
 * Application kinds 0 to 5, where Unknown is 0 and so is the default.
 */
namespace PluginCore.RPC
{
    public enum ViewSiteApplicationTypeEnum
    {
        Unknown = 0,
        CalbedexQA = 1,
        CalbedexBV = 2,
        CalbedexFM = 3,
        CalbedexBP = 4,
        CalbedexFreeBIM = 5,
    }
}
