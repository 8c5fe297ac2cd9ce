/*
 * Defines clash report records and camera projections: ClashResult and ClashResultModel share
 * clash metadata, but only ClashResult carries photos and project settings, and each uses a
 * different location type. PostTaskPhoto holds an image's bytes and upload references.
 * OrthogonalProjection and PerspectiveProjection complete BaseProjection, each adding one number
 * to the shared camera vectors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Autodesk.Navisworks.Api;
using PluginCore.RPC.Models;
using PluginCore.Settings;
using PluginCore.Models;

namespace PluginCore.RPC.Models.ClashModels
{
	public class ClashResult
	{
		public string Description;

		public string ClashGuid;

		public string ClashName;

		public DateTime CreationDate;

		public string CreationAuthor;

		public List<LocationModel> Location;

		public List<PostTaskPhoto> Photo;

		public string LocationName;

		public ProjectSetting boxCommentProjectSetting;

		public int BuildingBase;

		public int BuildingID;

		public string ApprovedBy;

		public string AssingedTo;

		public ClashResultStatus ClashStatus;

		/// <summary>
		/// Starts both lists empty rather than null, so callers can add locations and photos right
		/// away.
		/// </summary>
		public ClashResult()
		{
			Location = new List<LocationModel>();
			Photo = new List<PostTaskPhoto>();
		}
	}
	public class ClashResultModel
	{
		public string Description;

		public string ClashGuid;

		public string ClashName;

		public DateTime CreationDate;

		public string CreationAuthor;

		/// <summary>
		/// Initialized inline, so this list is empty, not null, on a new object.
		/// </summary>
		public List<BoxCommentLocationModel> Location = new List<BoxCommentLocationModel>();

		public string LocationName;

		public int BuildingBase;

		public int BuildingID;

		public string ApprovedBy;

		public string AssingedTo;

		public ClashResultStatus ClashStatus;
	}
	public class PostTaskPhoto
	{
		private int _commentRevisionAttachmentID;

		public List<KeyValueShared> Metadata;

		public byte[] Data;

		/// <summary>
		/// Nullable and marked not required, so null stands for no upload ID.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int? UploadID;

		public int? AreaFileRevisionID;

		public string FileName;

		[DataMember(IsRequired = false)]
		public string BinaryStoreGuid;

		public string Extension;

		public int CommentRevisionAttachmentID
		{
			get
			{
				return _commentRevisionAttachmentID;
			}
			set
			{
				_commentRevisionAttachmentID = value;
			}
		}
	}
}
namespace PluginCore.RPC.Models
{
	public class OrthogonalProjection : BaseProjection
	{
		public double ViewToWorldScale;

		protected override ProjectionType Type => ProjectionType.Orthogonal;

		protected override string Name => "OrthogonalProjection";

		/// <summary>
		/// Note the argument order: up vector first, then view point, then direction, then the
		/// scale.
		/// </summary>
		public OrthogonalProjection(Vector3D cameraUpVector, Vector3D cameraViewPoint, Vector3D cameraDirection, double viewToWorldScale)
			: base(cameraUpVector, cameraViewPoint, cameraDirection)
		{
			ViewToWorldScale = viewToWorldScale;
		}
	}
	public class PerspectiveProjection : BaseProjection
	{
		public double FieldOfView;

		protected override ProjectionType Type => ProjectionType.Perspective;

		protected override string Name => "PerspectiveProjection";

		/// <summary>
		/// Same argument order as the orthogonal constructor, with the field of view last.
		/// </summary>
		public PerspectiveProjection(Vector3D cameraUpVector, Vector3D cameraViewPoint, Vector3D cameraDirection, double fieldOfView)
			: base(cameraUpVector, cameraViewPoint, cameraDirection)
		{
			FieldOfView = fieldOfView;
		}
	}
}
