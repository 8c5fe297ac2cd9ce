/*
 * Plain data classes, with no behavior, that describe a saved comment location and the metadata of
 * an upload. BoxCommentLocationModel holds a camera setup, a snapshot image, and lists of clipping
 * planes and of selected, peeled and colored elements, which use the three small classes after it.
 * BoxUploadMetaData has no access modifier, so it is internal to this assembly.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
	using Calbedex.Plugins.Core.Client.Shared.Models;
	using System;
	using System.Collections.Generic;

	public class BoxCommentLocationModel
	{
		public string Guid { get; set; }

		public ViewLocationState LocationState { get; set; }

		public PostLocationImage Snapshot { get; set; }

		public string SnapshotCachePath { get; set; }

		/// <summary>
		/// Nullable, so an unset index stays distinct from index zero.
		/// </summary>
		public int? Index { get; set; }

		public BoxPoint ViewPoint { get; set; }

		public BoxPoint Direction { get; set; }

		public BoxPoint UpVector { get; set; }

		public double? AspectRatio { get; set; }

		/// <summary>
		/// Not nullable, unlike AspectRatio and ViewToWorldScale, so it reads 0 when never set.
		/// </summary>
		public double FieldOfView { get; set; }

		public double? ViewToWorldScale { get; set; }

		public CameraProjectionType CameraProjectionType { get; set; }

		/// <summary>
		/// The lists have no initializer and stay null until assigned, so callers must check before
		/// iterating.
		/// </summary>
		public List<BoxCommentLocationModelClippingPlane> ClippingPlanes { get; set; }

		public List<BoxCommentLocationModelComponent> SelectedElements { get; set; }

		public List<BoxCommentLocationModelColoring> ColorMappings { get; set; }

		public List<BoxCommentLocationModelComponent> PeelingElements { get; set; }

		public bool ElementsDefaultHidden { get; set; }

		public string ExcessiveBcfComponentsMessage { get; set; }

		public int? BuildingId { get; set; }

		public int? BuildingBaseId { get; set; }

		public string BranchName { get; set; }
	}

	public class BoxCommentLocationModelClippingPlane
	{
		public BoxPoint Location { get; set; }

		public BoxPoint Direction { get; set; }
	}

	public class BoxCommentLocationModelColoring
	{
		public string AuthoringToolId { get; set; }

		public string IfcGuid { get; set; }

		public string Color { get; set; }
	}

	/// <summary>
	/// Nothing here requires any of the three identifiers to be set.
	/// </summary>
	public class BoxCommentLocationModelComponent
	{
		public string AuthoringToolId { get; set; }

		public string IfcGuid { get; set; }

		public string UniqueId { get; set; }
	}

	class BoxUploadMetaData
	{
		public string Filename { get; set; }

		/// <summary>
		/// Each ID is a nullable BoxId, so each can be left unset on its own.
		/// </summary>
		public BoxId? MasterID { get; set; }

		public BoxId? AreaFileID { get; set; }

		public BoxId? FolderID { get; set; }

		public List<KeyValueRpc_IdString> Properties { get; set; }

		public BoxId? StatusCodeID { get; set; }

		public string DbePdfFilePath { get; set; }

		public BoxId? UploadLogID { get; set; }

		public BoxId? SelectedPackageID { get; set; }
	}
}
