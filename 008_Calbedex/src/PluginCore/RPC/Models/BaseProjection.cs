/*
 * Base for camera projections: the constructor fixes the up vector, eye position and view
 * direction, which stay read-only afterwards, while each subclass supplies its type and name.
 */
using System;
using Autodesk.Navisworks.Api;

namespace PluginCore.RPC.Models
{
	public abstract class BaseProjection
	{
		public enum ProjectionType
		{
			None,
			Perspective,
			Orthogonal
		}

		private readonly Vector3D _cameraViewPoint;

		private readonly Vector3D _cameraDirection;

		private readonly Vector3D _cameraUpVector;

		/// <summary>
		/// Left null unless a caller sets it.
		/// </summary>
		public double? AspectRatio;

		public Vector3D CameraViewPoint => _cameraViewPoint;

		public Vector3D CameraDirection => _cameraDirection;

		public Vector3D CameraUpVector => _cameraUpVector;

		protected abstract ProjectionType Type { get; }

		protected abstract string Name { get; }

		protected BaseProjection(Vector3D cameraUpVector, Vector3D cameraViewPoint, Vector3D cameraDirection)
		{
			_cameraUpVector = cameraUpVector;
			_cameraViewPoint = cameraViewPoint;
			_cameraDirection = cameraDirection;
		}
	}
}
