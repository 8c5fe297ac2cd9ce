/*
 * Plain data containers for a comment's saved view, with no logic of their own.
 * BoxCommentLocationModel groups the view vectors, projection settings, an optional snapshot image
 * and its cache path, and lists of clipping planes, selected, coloured and peeled components. The
 * three small classes below are the element types of those lists.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Comments.Models
{
	public class BoxCommentLocationModel
	{
		public string Guid { get; set; }

		public PostLocationImage Snapshot { get; set; }

		public string SnapshotCachePath { get; set; }

		/// <summary>
		/// Nullable, so an unset index stays null rather than reading as 0.
		/// </summary>
		public int? Index { get; set; }

		public Vector32 ViewPoint { get; set; }

		public Vector32 Direction { get; set; }

		public Vector32 UpVector { get; set; }

		public double? AspectRatio { get; set; }

		/// <summary>
		/// Not nullable, unlike AspectRatio and ViewToWorldScale, so an unset value reads as 0.0
		/// rather than as absent.
		/// </summary>
		public double FieldOfView { get; set; }

		public double? ViewToWorldScale { get; set; }
		public ProjectionType CameraProjectionType { get; set; }

		/// <summary>
		/// None of these lists is initialised, so each one is null until assigned and readers must
		/// check for null before iterating.
		/// </summary>
		public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }

		public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }

		public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

		public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

		public bool ElementsDefaultHidden { get; set; }

		public string ExcessiveBcfComponentsMessage { get; set; }

		public EntityId? BuildingID { get; set; }
		public EntityId? BuildingBaseID { get; set; }

		public string BranchName { get; set; }
		public ViewLocationState LocationState { get; set; }
	}

	
	public class BoxCommentLocationModelClippingPlane
	{
		public Vector32 Location { get; set; }

		public Vector32 Direction { get; set; }
	}
	


	public class BoxCommentLocationModelColoring
	{
		public string AuthoringToolID { get; set; }

		public string IfcGuid { get; set; }

		public string Color { get; set; }
	}


	/// <summary>
	/// Serves as the element type of both SelectedElements and PeelingElements.
	/// </summary>
	public class BoxCommentLocationModelComponent
	{
		public string AuthoringToolID { get; set; }

		public string IfcGuid { get; set; }

		public string UniqueID { get; set; }
	}

	
}
