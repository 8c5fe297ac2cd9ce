/*
 * View state codes 0 to 7, where Undefined is 0 and so is the default.
 */
namespace PluginCore.RPC
{
    public enum ViewStateEnum
    {
        Undefined = 0,
        VS2D = 1,
        VS2D3D = 2,
        VS3D = 3,
        VS3D3D = 4,
        VS2DImage360 = 5,
        VSMap = 6,
        VSMapImage360 = 7,
    }
}
