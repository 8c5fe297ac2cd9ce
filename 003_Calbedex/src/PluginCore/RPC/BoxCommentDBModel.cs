/*
 * Defines six plain data classes, each a set of private fields behind get/set properties, with no
 * methods or checks. BoxCommentLocationModel is the largest. It gathers a view's camera values, a
 * snapshot and its cache path, and lists whose element types are the clipping-plane, component and
 * coloring classes below. BoxCommentNotifiedUser and BoxCommentProjectSetting are not referenced
 * by the other classes here. Setters store what they are given, so lists and objects set on an
 * instance stay shared with the caller.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;


namespace PluginCore.RPC
{
	public class BoxCommentLocationModel
	{
		private ViewLocationState locationState;
		private string guid;
		private PostLocationImage snapshot;
		private string snapshotCachePath;

		/// <summary>
		/// Nullable, so an index that was never set stays null instead of reading as 0.
		/// </summary>
		private int? index;

		private Model.Point3D viewPoint;
		private Model.Point3D direction;
		private Model.Point3D upVector;
		/// <summary>
		/// AspectRatio and ViewToWorldScale are nullable and start null, but fieldOfView is a plain
		/// double that reads 0 until set, so an unset field of view cannot be told apart from a
		/// zero one.
		/// </summary>
		private double? aspectRatio;
		private double fieldOfView;
		private double? viewToWorldScale;
		private CameraProjectionTypeEnum cameraProjectionType;
		/// <summary>
		/// None of the four lists has an initializer, so each reads null until assigned; code that
		/// walks them has to handle null as well as empty.
		/// </summary>
		private List<BoxCommentLocationModelClippingPlane> clippingPlanes;
		/// <summary>
		/// SelectedElements and PeelingElements share the component type, so both name elements the
		/// same way.
		/// </summary>
		private List<BoxCommentLocationModelComponent> selectedElements;
		private List<BoxCommentLocationModelColoring> colorMappings;
		private List<BoxCommentLocationModelComponent> peelingElements;
		private bool elementsDefaultHidden;
		private string excessiveBCFComponentsMessage;

		/// <summary>
		/// Both building IDs are nullable and stay null when not given.
		/// </summary>
		private int? buildingID;

		private int? buildingBaseID;

		public ViewLocationState LocationState
		{
			get { return locationState; }
			set { locationState = value; }
		}

		public string Guid
		{
			get { return guid; }
			set { guid = value; }
		}

		public PostLocationImage Snapshot
		{
			get { return snapshot; }
			set { snapshot = value; }
		}

		public string SnapshotCachePath
		{
			get { return snapshotCachePath; }
			set { snapshotCachePath = value; }
		}

		public int? Index
		{
			get { return index; }
			set { index = value; }
		}

		public Model.Point3D ViewPoint
		{
			get { return viewPoint; }
			set { viewPoint = value; }
		}

		public Model.Point3D Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		public Model.Point3D UpVector
		{
			get { return upVector; }
			set { upVector = value; }
		}

		[DataMember(IsRequired = false)]
		public double? AspectRatio
		{
			get { return aspectRatio; }
			set { aspectRatio = value; }
		}

		public double FieldOfView
		{
			get { return fieldOfView; }
			set { fieldOfView = value; }
		}

		public double? ViewToWorldScale
		{
			get { return viewToWorldScale; }
			set { viewToWorldScale = value; }
		}

		public CameraProjectionTypeEnum CameraProjectionType
		{
			get { return cameraProjectionType; }
			set { cameraProjectionType = value; }
		}

		public List<BoxCommentLocationModelClippingPlane> ClippingPlanes
		{
			get { return clippingPlanes; }
			set { clippingPlanes = value; }
		}

		public List<BoxCommentLocationModelComponent> SelectedElements
		{
			get { return selectedElements; }
			set { selectedElements = value; }
		}

		public List<BoxCommentLocationModelColoring> ColorMappings
		{
			get { return colorMappings; }
			set { colorMappings = value; }
		}

		public List<BoxCommentLocationModelComponent> PeelingElements
		{
			get { return peelingElements; }
			set { peelingElements = value; }
		}

		public bool ElementsDefaultHidden
		{
			get { return elementsDefaultHidden; }
			set { elementsDefaultHidden = value; }
		}

		public string ExcessiveBCFComponentsMessage 
		{
			get { return excessiveBCFComponentsMessage; }
			set { excessiveBCFComponentsMessage = value; }
		}

		public int? BuildingID
		{
			get { return buildingID; }
			set { buildingID = value; }
		}

		public int? BuildingBaseID
		{
			get { return buildingBaseID; }
			set { buildingBaseID = value; }
		}
	}

	/// <summary>
	/// A clipping plane given by a location point and a direction, both Model.Point3D values stored
	/// as set.
	/// </summary>
	public class BoxCommentLocationModelClippingPlane
	{
		private Model.Point3D location;
		private Model.Point3D direction;

		public Model.Point3D Location
		{
			get { return location; }
			set { location = value; }
		}
		public Model.Point3D Direction
		{
			get { return direction; }
			set { direction = value; }
		}
	}

	/// <summary>
	/// Links a color string to one element named by IfcGuid and optionally AuthoringToolID; the
	/// color is kept as a raw string and never parsed here.
	/// </summary>
	public class BoxCommentLocationModelColoring
	{
		private string authoringToolID;

		private string ifcGuid;
		private string color;

		/// <summary>
		/// Marked not required; when never set it reads null.
		/// </summary>
		[DataMember(IsRequired = false)]
		public string AuthoringToolID
		{
			get { return authoringToolID; }
			set { authoringToolID = value; }
		}

		public string IfcGuid
		{
			get { return ifcGuid; }
			set { ifcGuid = value; }
		}

		public string Color
		{
			get { return color; }
			set { color = value; }
		}
	}

	/// <summary>
	/// Names one element by the same two identifiers as the coloring class plus UniqueID; instances
	/// fill the SelectedElements and PeelingElements lists.
	/// </summary>
	public class BoxCommentLocationModelComponent
	{
		private string authoringToolID;

		private string ifcGuid;
		
		private string uniqueID;

		[DataMember(IsRequired = false)]
		public string AuthoringToolID
		{
			get { return authoringToolID; }
			set { authoringToolID = value; }
		}

		public string IfcGuid
		{
			get { return ifcGuid; }
			set { ifcGuid = value; }
		}

		public string UniqueID
		{
			get { return uniqueID; }
			set { uniqueID = value; }
		}
	}

	/// <summary>
	/// SiteUserID reads 0 when unset, while the three string fields read null.
	/// </summary>
	public class BoxCommentNotifiedUser
	{
		private int siteUserID;
		private string name;
		private string company;
		private string email;
		public int SiteUserID
		{
			get { return siteUserID; }
			set { siteUserID = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Company
		{
			get { return company; }
			set { company = value; }
		}

		public string Email
		{
			get { return email; }
			set { email = value; }
		}
	}

	/// <summary>
	/// The three IDs are nullable and start null; the members marked not required read false or
	/// null when never set.
	/// </summary>
	public class BoxCommentProjectSetting
	{
		private string projectName;
		private int? projectId;
		private int? siteRightId;
		private int? siteId;

		private bool hasFreeBIM;

		private bool isFavorited;

		private string photoURL;

		public string ProjectName
		{
			get { return projectName; }
			set { projectName = value; }
		}

		public int? ProjectID
		{
			get { return projectId; }
			set { projectId = value; }
		}

		public int? SiteRightID
		{
			get { return siteRightId; }
			set { siteRightId = value; }
		}

		public int? SiteID
		{
			get { return siteId; }
			set { siteId = value; }
		}

		[DataMember(IsRequired = false)]
		public bool HasFreeBIM
		{
			get { return hasFreeBIM; }
			set { hasFreeBIM = value; }
		}

		[DataMember(IsRequired = false)]
		public bool IsFavorited
		{
			get { return isFavorited; }
			set { isFavorited = value; }
		}

		[DataMember(IsRequired = false)]
		public string PhotoURL
		{
			get { return photoURL; }
			set { photoURL = value; }
		}
	}
}
