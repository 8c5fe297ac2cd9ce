/*
 * Location image kinds, where Location3D is 0, so an unset ClashModels.LocationImage.Type reads as
 * 3D.
 */
namespace PluginCore.RPC
{
    public enum LocationImageTypeEnum
    {
        Location3D = 0,
        Location2DNear = 1,
        Location2DOverview = 2,
    }
}
