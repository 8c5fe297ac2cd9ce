/*
 * Holds the camera up vector, view point and direction that perspective and orthogonal projections
 * share; subclasses pass them to the base constructor and report their own kind and name.
 */
using Autodesk.Navisworks.Api;

namespace PluginCore.RPC.Models
{
    public abstract class BaseProjection
    {
        /// <summary>
        /// Set only in the constructor and exposed through read-only properties below.
        /// </summary>
        private readonly Vector3D _cameraUpVector;
        private readonly Vector3D _cameraViewPoint;
        private readonly Vector3D _cameraDirection;

        /// <summary>
        /// Public, writable and nullable, unlike the camera vectors; it stays null until a caller
        /// sets it.
        /// </summary>
        public double? AspectRatio;
        
        protected BaseProjection(Vector3D cameraUpVector, Vector3D cameraViewPoint, Vector3D cameraDirection)
        {
            _cameraUpVector = cameraUpVector;
            _cameraViewPoint = cameraViewPoint;
            _cameraDirection = cameraDirection;
        }

        public Vector3D CameraViewPoint => _cameraViewPoint;

        public Vector3D CameraDirection => _cameraDirection;

        public Vector3D CameraUpVector => _cameraUpVector;

        /// <summary>
        /// Protected, so only subclasses can read the kind and name.
        /// </summary>
        protected abstract ProjectionType Type { get; }
        protected abstract string Name { get; }

        public enum ProjectionType
        {
            None,
            Perspective,
            Orthogonal
        }
    }
}
