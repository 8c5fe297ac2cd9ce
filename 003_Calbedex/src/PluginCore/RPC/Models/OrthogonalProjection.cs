/*
 * Orthogonal projection: adds a view-to-world scale to the base camera vectors and reports its
 * kind as Orthogonal.
 */
using Autodesk.Navisworks.Api;

namespace PluginCore.RPC.Models
{
    public class OrthogonalProjection : BaseProjection
    {
        /// <summary>
        /// A public writable field, so it can change after construction while the camera vectors
        /// cannot.
        /// </summary>
        public double ViewToWorldScale;

        public OrthogonalProjection(Vector3D cameraUpVector, Vector3D cameraViewPoint, Vector3D cameraDirection, double viewToWorldScale)
            : base(cameraUpVector, cameraViewPoint, cameraDirection)
        {
            ViewToWorldScale = viewToWorldScale;
        }

        protected override ProjectionType Type => ProjectionType.Orthogonal;
        protected override string Name => "OrthogonalProjection";
    }
}
