/*
 * Holds a saved camera view for a comment: eye position, viewing direction and up vector,
 * projection settings, clipping planes, and lists of selected, coloured and peeled elements, plus
 * the building and branch it belongs to. It is plain data with no logic, and its nullable members,
 * such as Index, AspectRatio and ViewToWorldScale, may be left unset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCommentLocationModel
	{
		public string Guid { get; set; }

		public PostLocationImage Snapshot { get; set; }

		public string SnapshotCachePath { get; set; }

		public int? Index { get; set; }

		public PointReal ViewPoint { get; set; }

		public VectorReal Direction { get; set; }

		public VectorReal UpVector { get; set; }

		/// <summary>
		/// Flagged as optional for serialization; when absent it keeps its default of null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public double? AspectRatio { get; set; }

		public double FieldOfView { get; set; }

		public double? ViewToWorldScale { get; set; }

		public CameraProjectionTypeEnum CameraProjectionType { get; set; }

		public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }

		public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }

		public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

		public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

		public bool ElementsDefaultHidden { get; set; }

		public string ExcessiveBCFComponentsMessage { get; set; }

		public int? BuildingID { get; set; }

		public int? BuildingBaseID { get; set; }

		[DataMember(IsRequired = false)]
		public string BranchName { get; set; }

		public ViewLocationState LocationState { get; set; }
	}
}
