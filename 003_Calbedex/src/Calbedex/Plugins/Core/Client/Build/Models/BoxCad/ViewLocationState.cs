/*
 * Holds a snapshot of view and location settings as independent read/write properties, each backed
 * by one private field. Values are stored and returned exactly as given, with no validation,
 * defaulting, copying or change notification. No property depends on another, so they can be set
 * in any order, and any that are never assigned read back as null.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
	/// <summary>
	/// There is no constructor, so every field starts at its language default: null for strings,
	/// lists, nullable values and reference-typed fields.
	/// </summary>
	public class ViewLocationState
	{
		private ak _viewState;

		/// <summary>
		/// Nullable, so a caller can tell "no building base given" apart from an id of 0.
		/// </summary>
		private int? _buildingBaseId;

		private string _drawingExternalId;

		private int? _drawingId;

		private string _levelExternalId;

		private bvz _view2;

		private bpw _view3;

		private bpw _dir3;

		private bpw _click3;

		private bvz _latLon;

		/// <summary>
		/// Null means no zoom was recorded; any double is accepted, including zero or negative
		/// values.
		/// </summary>
		private double? _zoomLevel;

		/// <summary>
		/// The list fields start as null rather than empty, so code reading them must check for
		/// null before enumerating.
		/// </summary>
		private List<string> _selectedElementUniqueIds;

		private List<string> _peelData;

		private List<double> _clippingData;

		private byx? _captureItemId;

		private string _filterDescriptor;

		private List<int> _workPackageFilterIds;

		private ayr _measurePlane;

		private string _measurements;

		private string _viewPortExternalId;

		private List<KeyValueIntString> _pointCloudViewCaptureGroupIds;

		private byx? _activeCustomMapProviderId;

		private int? _activeMapProviderType;

		private string _mapOverlayState;

		public ak ViewState
		{
			get
			{
				return _viewState;
			}
			set
			{
				_viewState = value;
			}
		}

		public int? BuildingBaseId
		{
			get
			{
				return _buildingBaseId;
			}
			set
			{
				_buildingBaseId = value;
			}
		}

		public string DrawingExternalId
		{
			get
			{
				return _drawingExternalId;
			}
			set
			{
				_drawingExternalId = value;
			}
		}

		public int? DrawingId
		{
			get
			{
				return _drawingId;
			}
			set
			{
				_drawingId = value;
			}
		}

		public string LevelExternalId
		{
			get
			{
				return _levelExternalId;
			}
			set
			{
				_levelExternalId = value;
			}
		}

		public bvz View2
		{
			get
			{
				return _view2;
			}
			set
			{
				_view2 = value;
			}
		}

		public bpw View3
		{
			get
			{
				return _view3;
			}
			set
			{
				_view3 = value;
			}
		}

		public bpw Dir3
		{
			get
			{
				return _dir3;
			}
			set
			{
				_dir3 = value;
			}
		}

		public bpw Click3
		{
			get
			{
				return _click3;
			}
			set
			{
				_click3 = value;
			}
		}

		public bvz LatLon
		{
			get
			{
				return _latLon;
			}
			set
			{
				_latLon = value;
			}
		}

		public double? ZoomLevel
		{
			get
			{
				return _zoomLevel;
			}
			set
			{
				_zoomLevel = value;
			}
		}

		/// <summary>
		/// The getter hands out the stored list itself, so adding or removing items through it
		/// changes this object's state, and the setter keeps the caller's list rather than a copy.
		/// </summary>
		public List<string> SelectedElementUniqueIDs
		{
			get
			{
				return _selectedElementUniqueIds;
			}
			set
			{
				_selectedElementUniqueIds = value;
			}
		}

		public List<string> PeelData
		{
			get
			{
				return _peelData;
			}
			set
			{
				_peelData = value;
			}
		}

		/// <summary>
		/// No count or ordering of the values is enforced here; whatever list is assigned is kept
		/// as is.
		/// </summary>
		public List<double> ClippingData
		{
			get
			{
				return _clippingData;
			}
			set
			{
				_clippingData = value;
			}
		}

		public byx? CaptureItemId
		{
			get
			{
				return _captureItemId;
			}
			set
			{
				_captureItemId = value;
			}
		}

		public string FilterDescriptor
		{
			get
			{
				return _filterDescriptor;
			}
			set
			{
				_filterDescriptor = value;
			}
		}

		public List<int> WorkPackageFilterIDs
		{
			get
			{
				return _workPackageFilterIds;
			}
			set
			{
				_workPackageFilterIds = value;
			}
		}

		public ayr MeasurePlane
		{
			get
			{
				return _measurePlane;
			}
			set
			{
				_measurePlane = value;
			}
		}

		/// <summary>
		/// Kept as one opaque string; this class neither parses nor checks its format.
		/// </summary>
		public string Measurements
		{
			get
			{
				return _measurements;
			}
			set
			{
				_measurements = value;
			}
		}

		public string ViewPortExternalId
		{
			get
			{
				return _viewPortExternalId;
			}
			set
			{
				_viewPortExternalId = value;
			}
		}

		/// <summary>
		/// Shares its list with callers in the same way as the other list properties.
		/// </summary>
		public List<KeyValueIntString> PointCloudViewCaptureGroupIds
		{
			get
			{
				return _pointCloudViewCaptureGroupIds;
			}
			set
			{
				_pointCloudViewCaptureGroupIds = value;
			}
		}

		public byx? ActiveCustomMapProviderId
		{
			get
			{
				return _activeCustomMapProviderId;
			}
			set
			{
				_activeCustomMapProviderId = value;
			}
		}

		/// <summary>
		/// Plain nullable int, so any integer is accepted.
		/// </summary>
		public int? ActiveMapProviderType
		{
			get
			{
				return _activeMapProviderType;
			}
			set
			{
				_activeMapProviderType = value;
			}
		}

		public string MapOverlayState
		{
			get
			{
				return _mapOverlayState;
			}
			set
			{
				_mapOverlayState = value;
			}
		}
	}
}
