/*
 * Holds one comment location as independent get/set properties, each over its own private field,
 * with no checks or logic. It groups a snapshot image, view vectors and projection values,
 * clipping planes, three element lists of the companion model types, and building and branch
 * identifiers. Callers fill and read it directly, and nothing here keeps the members consistent
 * with each other.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Comments.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
	public class BoxCommentLocationModel
	{
		private string _guid;
		private PostLocationImage _snapshot;
		/// <summary>
		/// Kept separately from Snapshot, and nothing in this class keeps the cached path and the
		/// image in step.
		/// </summary>
		private string _snapshotCachePath;
		/// <summary>
		/// Nullable, so an unset index stays null rather than 0, and readers must handle the case
		/// where it has no value.
		/// </summary>
		private int? _index;
		private Double3 _viewPoint;
		private Double3 _direction;
		private Double3 _upVector;
		private double? _aspectRatio;
		/// <summary>
		/// Not nullable, unlike AspectRatio and ViewToWorldScale, so an unset field of view reads
		/// as 0.0 instead of null.
		/// </summary>
		private double _fieldOfView;
		private double? _viewToWorldScale;
		private ProjectionType _cameraProjectionType;
		/// <summary>
		/// None of the four lists is created here, so each is null until assigned, and callers must
		/// check before adding or iterating.
		/// </summary>
		private List<BoxCommentLocationModelClippingPlane> _clippingPlanes;
		private List<BoxCommentLocationModelComponent> _selectedElements;
		private List<BoxCommentLocationModelColoring> _colorMappings;
		/// <summary>
		/// Uses the same component type as SelectedElements, so both lists carry the same three
		/// identifier strings per element.
		/// </summary>
		private List<BoxCommentLocationModelComponent> _peelingElements;
		private bool _elementsDefaultHidden;
		private string _excessiveBcfComponentsMessage;
		private EntityId? _buildingId;
		private EntityId? _buildingBaseId;
		private string _branchId;
		private ViewLocationState _locationState;

		public string Guid
		{
			get { return _guid; }
			set { _guid = value; }
		}

		public PostLocationImage Snapshot
		{
			get { return _snapshot; }
			set { _snapshot = value; }
		}

		public string SnapshotCachePath
		{
			get { return _snapshotCachePath; }
			set { _snapshotCachePath = value; }
		}

		public int? Index
		{
			get { return _index; }
			set { _index = value; }
		}

		public Double3 ViewPoint
		{
			get { return _viewPoint; }
			set { _viewPoint = value; }
		}

		public Double3 Direction
		{
			get { return _direction; }
			set { _direction = value; }
		}

		public Double3 UpVector
		{
			get { return _upVector; }
			set { _upVector = value; }
		}

		public double? AspectRatio
		{
			get { return _aspectRatio; }
			set { _aspectRatio = value; }
		}

		public double FieldOfView
		{
			get { return _fieldOfView; }
			set { _fieldOfView = value; }
		}

		public double? ViewToWorldScale
		{
			get { return _viewToWorldScale; }
			set { _viewToWorldScale = value; }
		}

		public ProjectionType CameraProjectionType
		{
			get { return _cameraProjectionType; }
			set { _cameraProjectionType = value; }
		}

		public List<BoxCommentLocationModelClippingPlane> ClippingPlanes
		{
			get { return _clippingPlanes; }
			set { _clippingPlanes = value; }
		}

		public List<BoxCommentLocationModelComponent> SelectedElements
		{
			get { return _selectedElements; }
			set { _selectedElements = value; }
		}

		public List<BoxCommentLocationModelColoring> ColorMappings
		{
			get { return _colorMappings; }
			set { _colorMappings = value; }
		}

		public List<BoxCommentLocationModelComponent> PeelingElements
		{
			get { return _peelingElements; }
			set { _peelingElements = value; }
		}

		public bool ElementsDefaultHidden
		{
			get { return _elementsDefaultHidden; }
			set { _elementsDefaultHidden = value; }
		}

		public string ExcessiveBcfComponentsMessage
		{
			get { return _excessiveBcfComponentsMessage; }
			set { _excessiveBcfComponentsMessage = value; }
		}

		public EntityId? BuildingID
		{
			get { return _buildingId; }
			set { _buildingId = value; }
		}

		public EntityId? BuildingBaseID
		{
			get { return _buildingBaseId; }
			set { _buildingBaseId = value; }
		}

		/// <summary>
		/// BranchName reads and writes the _branchId field, so the property and field hold the same
		/// value under different names.
		/// </summary>
		public string BranchName
		{
			get { return _branchId; }
			set { _branchId = value; }
		}

		public ViewLocationState LocationState
		{
			get { return _locationState; }
			set { _locationState = value; }
		}
	}
}
