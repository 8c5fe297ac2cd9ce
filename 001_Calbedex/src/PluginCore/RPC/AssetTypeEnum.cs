/*
 * Asset kind codes numbered 1 to 5, with no zero member, so a default value matches no name.
 */
namespace PluginCore.RPC
{
    public enum AssetTypeEnum
    {
        Document = 1,
        Drawing = 2,
        Model = 3,
        Building = 4,
        Area = 5,
    }
}
