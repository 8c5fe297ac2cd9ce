/*
 * Perspective projection: adds a field of view to the base camera vectors and reports its kind as
 * Perspective.
 */
using Autodesk.Navisworks.Api;

namespace PluginCore.RPC.Models
{
    public class PerspectiveProjection : BaseProjection
    {
        /// <summary>
        /// Writable after construction, unlike the base class's readonly camera vectors.
        /// </summary>
        public double FieldOfView;

        public PerspectiveProjection(Vector3D cameraUpVector, Vector3D cameraViewPoint, Vector3D cameraDirection, double fieldOfView)
            : base(cameraUpVector, cameraViewPoint, cameraDirection)
        {
            FieldOfView = fieldOfView;
        }

        protected override ProjectionType Type => ProjectionType.Perspective;
        protected override string Name => "PerspectiveProjection";
    }
}
