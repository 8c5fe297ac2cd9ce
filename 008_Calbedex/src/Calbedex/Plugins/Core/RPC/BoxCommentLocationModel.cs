/*
 * Describes a viewpoint in a 3D model. It holds the camera placement as the vec values ViewPoint,
 * Direction and UpVector, along with lens values, a projection type and clipping planes. It also
 * holds lists of elements that are selected, recoloured or peeled, a snapshot image with its cache
 * path, building and branch identifiers, and a location state. Every member is a field-backed
 * property with no checks, so an instance can hold a partly filled view. Nullable members such as
 * Index, BuildingID and BuildingBaseID keep "not set" (null) apart from a real value of 0.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCommentLocationModel
	{
		private string guid;

		private PostLocationImage snapshot;

		private string snapshotCachePath;

		private int? index;

		private vec viewPoint;

		private vec direction;

		private vec upVector;

		/// <summary>
		/// AspectRatio and ViewToWorldScale are nullable, but FieldOfView is not, so an unset field
		/// of view reads as 0.0 rather than as missing.
		/// </summary>
		private double? aspectRatio;

		private double fieldOfView;

		private double? viewToWorldScale;

		private CameraProjectionTypeEnum cameraProjectionType;

		private List<BoxCommentLocationModelClippingPlane> clippingPlanes;

		/// <summary>
		/// SelectedElements and PeelingElements share the component type. An entry has the same
		/// shape in both lists: authoring tool ID, IFC GUID and unique ID.
		/// </summary>
		private List<BoxCommentLocationModelComponent> selectedElements;

		private List<BoxCommentLocationModelColoring> colorMappings;

		private List<BoxCommentLocationModelComponent> peelingElements;

		/// <summary>
		/// Reads false unless set. The other element lists are independent of this flag and are not
		/// filled or cleared by it.
		/// </summary>
		private bool elementsDefaultHidden;

		private string excessiveBCFComponentsMessage;

		private int? buildingID;

		private int? buildingBaseID;

		private string branchName;

		private ViewLocationState locationState;

		public string Guid
		{
			get
			{
				return guid;
			}
			set
			{
				guid = value;
			}
		}

		public PostLocationImage Snapshot
		{
			get
			{
				return snapshot;
			}
			set
			{
				snapshot = value;
			}
		}

		public string SnapshotCachePath
		{
			get
			{
				return snapshotCachePath;
			}
			set
			{
				snapshotCachePath = value;
			}
		}

		public int? Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

		public vec ViewPoint
		{
			get
			{
				return viewPoint;
			}
			set
			{
				viewPoint = value;
			}
		}

		public vec Direction
		{
			get
			{
				return direction;
			}
			set
			{
				direction = value;
			}
		}

		public vec UpVector
		{
			get
			{
				return upVector;
			}
			set
			{
				upVector = value;
			}
		}

		/// <summary>
		/// AspectRatio and BranchName are the only members of this class that carry DataMember with
		/// IsRequired = false.
		/// </summary>
		[DataMember(IsRequired = false)]
		public double? AspectRatio
		{
			get
			{
				return aspectRatio;
			}
			set
			{
				aspectRatio = value;
			}
		}

		public double FieldOfView
		{
			get
			{
				return fieldOfView;
			}
			set
			{
				fieldOfView = value;
			}
		}

		public double? ViewToWorldScale
		{
			get
			{
				return viewToWorldScale;
			}
			set
			{
				viewToWorldScale = value;
			}
		}

		public CameraProjectionTypeEnum CameraProjectionType
		{
			get
			{
				return cameraProjectionType;
			}
			set
			{
				cameraProjectionType = value;
			}
		}

		public List<BoxCommentLocationModelClippingPlane> ClippingPlanes
		{
			get
			{
				return clippingPlanes;
			}
			set
			{
				clippingPlanes = value;
			}
		}

		public List<BoxCommentLocationModelComponent> SelectedElements
		{
			get
			{
				return selectedElements;
			}
			set
			{
				selectedElements = value;
			}
		}

		public List<BoxCommentLocationModelColoring> ColorMappings
		{
			get
			{
				return colorMappings;
			}
			set
			{
				colorMappings = value;
			}
		}

		public List<BoxCommentLocationModelComponent> PeelingElements
		{
			get
			{
				return peelingElements;
			}
			set
			{
				peelingElements = value;
			}
		}

		public bool ElementsDefaultHidden
		{
			get
			{
				return elementsDefaultHidden;
			}
			set
			{
				elementsDefaultHidden = value;
			}
		}

		public string ExcessiveBCFComponentsMessage
		{
			get
			{
				return excessiveBCFComponentsMessage;
			}
			set
			{
				excessiveBCFComponentsMessage = value;
			}
		}

		public int? BuildingID
		{
			get
			{
				return buildingID;
			}
			set
			{
				buildingID = value;
			}
		}

		public int? BuildingBaseID
		{
			get
			{
				return buildingBaseID;
			}
			set
			{
				buildingBaseID = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string BranchName
		{
			get
			{
				return branchName;
			}
			set
			{
				branchName = value;
			}
		}

		public ViewLocationState LocationState
		{
			get
			{
				return locationState;
			}
			set
			{
				locationState = value;
			}
		}
	}
}
