/*
 * Plain property bag describing where a comment points: camera placement and projection, clipping
 * planes, element lists for selection, coloring and peeling, an optional snapshot image, and
 * building and branch references. There is no logic here. None of the lists are initialized, so
 * readers must handle null. The smaller classes below are the element types of those lists.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Comments.Models.Clash;

namespace Calbedex.Plugins.Core.Comments.Models
{
    using System;
	using System.Collections.Generic;
	using Calbedex.Plugins.Core.Client.Shared.Enums;

	public class BoxCommentLocationModel
	{
		public string Guid { get; set; }

		public PostLocationImage Snapshot { get; set; }

		public string SnapshotCachePath { get; set; }

		/// <summary>
		/// Nullable, so a missing index can be told apart from index 0.
		/// </summary>
		public int? Index { get; set; }

		public Vector ViewPoint { get; set; }

		public Vector Direction { get; set; }

		public Vector UpVector { get; set; }

		public double? AspectRatio { get; set; }

		/// <summary>
		/// Unlike AspectRatio and ViewToWorldScale this is not nullable, so an unset value reads as
		/// 0.
		/// </summary>
		public double FieldOfView { get; set; }

		public double? ViewToWorldScale { get; set; }

		public CameraProjection CameraProjectionType { get; set; }

        public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }		

		public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }

		public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

		public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

		public bool ElementsDefaultHidden { get; set; }

		public string ExcessiveBcfComponentsMessage { get; set; }

		/// <summary>
		/// Both building references are nullable and may be absent independently.
		/// </summary>
		public EntityId? BuildingID { get; set; }

		public EntityId? BuildingBaseID { get; set; }

		public string BranchName { get; set; }
		 
		public ViewLocationState LocationState { get; set; }
	}

	public class BoxCommentLocationModelClippingPlane
	{
		public Vector Location { get; set; }

		public Vector Direction { get; set; }
	}

	public class BoxCommentLocationModelColoring
	{
		public string AuthoringToolID { get; set; }

		public string IfcGuid { get; set; }

		public string Color { get; set; }
	}

	public class BoxCommentLocationModelComponent
	{
		public string AuthoringToolID { get; set; }

		public string IfcGuid { get; set; }

		public string UniqueID { get; set; }
	}
}
