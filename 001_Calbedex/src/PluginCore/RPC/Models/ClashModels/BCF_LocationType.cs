/*
 * BCF location kinds: Empty is 0, then orthogonal and perspective 3D.
 */
namespace PluginCore.RPC.Models.ClashModels
{
    public enum BCF_LocationType
    {
        Empty = 0,
        Orthogonal3D = 1,
        Perspective3D = 2,
    }
}
