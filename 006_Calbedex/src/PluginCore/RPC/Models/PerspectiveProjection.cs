/*
 * A perspective projection: it passes the camera vectors to BaseProjection, adds a field of view,
 * and reports type Perspective with the name "perspective".
 */
namespace PluginCore.RPC.Models
{
    public class PerspectiveProjection : BaseProjection
    {
        public double FieldOfView;

        protected override BaseProjection.ProjectionType Type => BaseProjection.ProjectionType.Perspective;

        protected override string Name => "perspective";

        public PerspectiveProjection(fu cameraUpVector, fu cameraViewPoint, fu cameraDirection, double fieldOfView)
            : base(cameraUpVector, cameraViewPoint, cameraDirection)
        {
            FieldOfView = fieldOfView;
        }
    }
}
