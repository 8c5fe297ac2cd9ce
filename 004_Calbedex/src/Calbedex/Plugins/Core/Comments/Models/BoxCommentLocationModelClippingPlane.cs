/*
 * Stores one clipping plane as two mutable Double3 values, a location and a direction, with no
 * validation.
 */
namespace Calbedex.Plugins.Core.Comments.Models
{
	public class BoxCommentLocationModelClippingPlane
	{
		private Double3 _location;
		private Double3 _direction;

		public Double3 Location
		{
			get { return _location; }
			set { _location = value; }
		}

		public Double3 Direction
		{
			get { return _direction; }
			set { _direction = value; }
		}
	}
}
