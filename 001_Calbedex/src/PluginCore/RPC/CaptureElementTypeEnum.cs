/*
 * Capture element kinds, where Invalid is 0, so an unset value reads as invalid.
 */
namespace PluginCore.RPC
{
    public enum CaptureElementTypeEnum
    {
        Invalid = 0,
        Pointcloud = 1,
        Image360 = 2,
        Image2D = 3,
    }
}
