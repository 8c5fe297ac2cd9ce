/*
 * Orthogonal projection that adds a view-to-world scale to the base camera values and reports
 * ProjectionType.Orthogonal as its Type.
 */
using System;

namespace PluginCore.RPC.Models
{
	public class OrthogonalProjection : BaseProjection
	{
		public OrthogonalProjection(ya cameraUpVector, ya cameraViewPoint, ya cameraDirection, double viewToWorldScale) : base(cameraUpVector, cameraViewPoint, cameraDirection)
		{
			this.ViewToWorldScale = viewToWorldScale;
		}

		protected override BaseProjection.ProjectionType Type
		{
			get
			{
				return BaseProjection.ProjectionType.Orthogonal;
			}
		}

		protected override string Name
		{
			get
			{
				return alc.ljl(-1047934547);
			}
		}

		/// <summary>
		/// The constructor sets this field, but it stays public and writable afterwards.
		/// </summary>
		public double ViewToWorldScale;
	}
}
