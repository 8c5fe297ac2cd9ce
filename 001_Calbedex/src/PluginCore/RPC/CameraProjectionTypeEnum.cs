/*
 * Camera projection kinds, where None is 0 and so is the value of an unset field.
 */
namespace PluginCore.RPC
{
    public enum CameraProjectionTypeEnum
    {
        None = 0,
        Perspective = 1,
        Orthographic = 2,
    }
}
