/*
 * Internal model file asset kinds, where None is 0 and so is the default.
 */
namespace PluginCore.Upload.Models
{
    internal enum ModelFileAssetTypeEnum
    {
        None = 0,
        CalbedexBIM = 1,
        IFC = 2,
        DC3 = 3,
    }
}
