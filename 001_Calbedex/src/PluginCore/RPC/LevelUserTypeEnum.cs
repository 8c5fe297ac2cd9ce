/*
 * Level kinds where Invalid is 0 and Unknown is 1, so an unset value reads as Invalid, not
 * Unknown.
 */
namespace PluginCore.RPC
{
    public enum LevelUserTypeEnum
    {
        Invalid = 0,
        Unknown = 1,
        Normal = 2,
        InsertedStorey = 3,
        TopStorey = 4,
        Mezzanin = 5,
        CrawlSpace = 6,
        Parterre = 7,
    }
}
