/*
 * Carries the state of a view as a flat set of read-write properties, each reading and writing one
 * backing field, with no validation or logic of its own. Nullable value types let a caller leave a
 * number absent instead of sending zero, and strings and lists stay null until assigned. Nothing
 * in the class ties the fields together, so keeping related values consistent is left to whoever
 * fills it in.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace Calbedex.Plugins.Core.RPC;

public class ViewLocationState
{
	/// <summary>
	/// Not nullable, so an unset instance reports the enum's zero-valued member rather than an
	/// absent state.
	/// </summary>
	private ViewStateEnum _viewState;
	/// <summary>
	/// Null here means no building was given, so a real ID of 0 stays distinguishable from an unset
	/// one.
	/// </summary>
	private int? _buildingBaseID;
	private string _drawingExternalID;
	private int? _drawingID;
	private string _levelExternalID;
	private DoubleTwo _view2;
	private DoubleThree _view3;
	private DoubleThree _dir3;
	private DoubleThree _click3;
	private DoubleTwo _latLon;

	private double? _zoomLevel;

	/// <summary>
	/// The getter hands out this same list instance, so items a caller adds or removes change this
	/// object's state; it is null until a list is assigned.
	/// </summary>
	private List<string> _selectedElementUniqueIDs;

	private List<string> _peelData;

	private List<double> _clippingData;

	/// <summary>
	/// Long rather than int, so IDs beyond int's limit of about 2.1 billion fit; null means none
	/// was given.
	/// </summary>
	private long? _captureItemID;

	private string _filterDescriptor;

	private List<int> _workPackageFilterIDs;

	private DoubleFour _measurePlane;

	private string _measurements;

	private string _viewPortExternalID;

	private List<KeyValueSharedIntString> _pointCloudViewCaptureGroupIDs;

	private long? _activeCustomMapProviderID;

	private int? _activeMapProviderType;

	private string _mapOverlayState;
	public ViewStateEnum ViewState
	{
		get
		{
			return this._viewState;
		}
		set
		{
			this._viewState = value;
		}
	}

	public int? BuildingBaseID
	{
		get
		{
			return this._buildingBaseID;
		}
		set
		{
			this._buildingBaseID = value;
		}
	}

	public string DrawingExternalID
	{
		get
		{
			return this._drawingExternalID;
		}
		set
		{
			this._drawingExternalID = value;
		}
	}

	public int? DrawingID
	{
		get
		{
			return this._drawingID;
		}
		set
		{
			this._drawingID = value;
		}
	}

	public string LevelExternalID
	{
		get
		{
			return this._levelExternalID;
		}
		set
		{
			this._levelExternalID = value;
		}
	}

	public DoubleTwo View2
	{
		get
		{
			return this._view2;
		}
		set
		{
			this._view2 = value;
		}
	}

	public DoubleThree View3
	{
		get
		{
			return this._view3;
		}
		set
		{
			this._view3 = value;
		}
	}

	public DoubleThree Dir3
	{
		get
		{
			return this._dir3;
		}
		set
		{
			this._dir3 = value;
		}
	}

	public DoubleThree Click3
	{
		get
		{
			return this._click3;
		}
		set
		{
			this._click3 = value;
		}
	}

	public DoubleTwo LatLon
	{
		get
		{
			return this._latLon;
		}
		set
		{
			this._latLon = value;
		}
	}

	public double? ZoomLevel
	{
		get
		{
			return this._zoomLevel;
		}
		set
		{
			this._zoomLevel = value;
		}
	}

	public List<string> SelectedElementUniqueIDs
	{
		get
		{
			return this._selectedElementUniqueIDs;
		}
		set
		{
			this._selectedElementUniqueIDs = value;
		}
	}

	public List<string> PeelData
	{
		get
		{
			return this._peelData;
		}
		set
		{
			this._peelData = value;
		}
	}

	public List<double> ClippingData
	{
		get
		{
			return this._clippingData;
		}
		set
		{
			this._clippingData = value;
		}
	}

	public long? CaptureItemID
	{
		get
		{
			return this._captureItemID;
		}
		set
		{
			this._captureItemID = value;
		}
	}

	public string FilterDescriptor
	{
		get
		{
			return this._filterDescriptor;
		}
		set
		{
			this._filterDescriptor = value;
		}
	}

	public List<int> WorkPackageFilterIDs
	{
		get
		{
			return this._workPackageFilterIDs;
		}
		set
		{
			this._workPackageFilterIDs = value;
		}
	}

	public DoubleFour MeasurePlane
	{
		get
		{
			return this._measurePlane;
		}
		set
		{
			this._measurePlane = value;
		}
	}

	public string Measurements
	{
		get
		{
			return this._measurements;
		}
		set
		{
			this._measurements = value;
		}
	}

	public string ViewPortExternalID
	{
		get
		{
			return this._viewPortExternalID;
		}
		set
		{
			this._viewPortExternalID = value;
		}
	}

	/// <summary>
	/// Unlike its neighbours this property name starts lower-case, and a serializer that keys on
	/// property names, as Json.NET does by default, writes it with that casing.
	/// </summary>
	public List<KeyValueSharedIntString> pointCloudViewCaptureGroupIDs
	{
		get
		{
			return this._pointCloudViewCaptureGroupIDs;
		}
		set
		{
			this._pointCloudViewCaptureGroupIDs = value;
		}
	}

	public long? ActiveCustomMapProviderID
	{
		get
		{
			return this._activeCustomMapProviderID;
		}
		set
		{
			this._activeCustomMapProviderID = value;
		}
	}

	public int? ActiveMapProviderType
	{
		get
		{
			return this._activeMapProviderType;
		}
		set
		{
			this._activeMapProviderType = value;
		}
	}

	public string MapOverlayState
	{
		get
		{
			return this._mapOverlayState;
		}
		set
		{
			this._mapOverlayState = value;
		}
	}
}
