/*
 * Perspective projection that adds a field of view to the base camera values and reports
 * ProjectionType.Perspective as its Type.
 */
using System;

namespace PluginCore.RPC.Models
{
	public class PerspectiveProjection : BaseProjection
	{
		public PerspectiveProjection(ya cameraUpVector, ya cameraViewPoint, ya cameraDirection, double fieldOfView) : base(cameraUpVector, cameraViewPoint, cameraDirection)
		{
			this.FieldOfView = fieldOfView;
		}

		protected override BaseProjection.ProjectionType Type
		{
			get
			{
				return BaseProjection.ProjectionType.Perspective;
			}
		}

		protected override string Name
		{
			get
			{
				return alc.ljl(-1047934592);
			}
		}

		/// <summary>
		/// The constructor sets this field, but it stays public and writable afterwards.
		/// </summary>
		public double FieldOfView;
	}
}
