/*
 * Clipping plane given by a location point and a direction vector.
 */
namespace PluginCore.RPC.Models
{
    public class ClippingPlane
    {
        public Vector3d Location;
        public Vector3d Direction;
    }
}
