/*
 * Captures a view's location and display state as one object: the view mode, building, drawing and
 * level references, camera and click coordinates, zoom, selection, peel and clipping data,
 * filters, measurements, viewport and map provider settings. Each property just stores and returns
 * its field, so the object enforces no consistency between members, such as between DrawingID and
 * DrawingExternalID. The int?, double?, string and list members read as null until set, while
 * ViewState defaults to its enum's zero value.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class ViewLocationState
	{
		private ViewStateEnum viewState;

		/// <summary>
		/// Nullable, so having no building base (null) is distinct from an ID of 0.
		/// </summary>
		private int? buildingBaseId;

		private string drawingExternalId;

		/// <summary>
		/// Kept alongside DrawingExternalID with nothing here tying the two together; either, both
		/// or neither may be set.
		/// </summary>
		private int? drawingId;

		private string levelExternalId;

		private DoubleTwo view2;

		private DoubleThree view3;

		private DoubleThree dir3;

		private DoubleThree click3;

		private DoubleTwo latLon;

		/// <summary>
		/// Null means no zoom level was captured; any double, including 0 or a negative value, is
		/// stored unchecked.
		/// </summary>
		private double? zoomLevel;

		/// <summary>
		/// List fields start out null rather than empty, so readers need a null check before
		/// iterating.
		/// </summary>
		private List<string> selectedElementUniqueIds;

		private List<string> peelData;

		private List<double> clippingData;

		private aux? captureItemId;

		private string filterDescriptor;

		private List<int> workPackageFilterIds;

		private DoubleFour measurePlane;

		/// <summary>
		/// Measurements, FilterDescriptor and MapOverlayState are free-form strings, and no format
		/// is checked here.
		/// </summary>
		private string measurements;

		private string viewPortExternalId;

		private List<KeyValueSharedIntString> pointCloudViewCaptureGroupIds;

		private aux? activeCustomMapProviderId;

		/// <summary>
		/// A plain nullable int, so any integer value is accepted; null means the value was not
		/// set.
		/// </summary>
		private int? activeMapProviderType;

		private string mapOverlayState;

		public ViewStateEnum ViewState
		{
			get
			{
				return this.viewState;
			}
			set
			{
				viewState = value;
			}
		}

		public int? BuildingBaseID
		{
			get
			{
				return this.buildingBaseId;
			}
			set
			{
				buildingBaseId = value;
			}
		}

		public string DrawingExternalID
		{
			get
			{
				return this.drawingExternalId;
			}
			set
			{
				drawingExternalId = value;
			}
		}

		public int? DrawingID
		{
			get
			{
				return this.drawingId;
			}
			set
			{
				drawingId = value;
			}
		}

		public string LevelExternalID
		{
			get
			{
				return this.levelExternalId;
			}
			set
			{
				levelExternalId = value;
			}
		}

		public DoubleTwo View2
		{
			get
			{
				return this.view2;
			}
			set
			{
				view2 = value;
			}
		}

		public DoubleThree View3
		{
			get
			{
				return this.view3;
			}
			set
			{
				view3 = value;
			}
		}

		public DoubleThree Dir3
		{
			get
			{
				return this.dir3;
			}
			set
			{
				dir3 = value;
			}
		}

		public DoubleThree Click3
		{
			get
			{
				return this.click3;
			}
			set
			{
				click3 = value;
			}
		}

		public DoubleTwo LatLon
		{
			get
			{
				return this.latLon;
			}
			set
			{
				latLon = value;
			}
		}

		public double? ZoomLevel
		{
			get
			{
				return this.zoomLevel;
			}
			set
			{
				zoomLevel = value;
			}
		}

		/// <summary>
		/// The getter returns the stored list itself and the setter keeps the caller's list, so
		/// adding or removing items through either changes this state directly; the same holds for
		/// the other list properties.
		/// </summary>
		public List<string> SelectedElementUniqueIDs
		{
			get
			{
				return this.selectedElementUniqueIds;
			}
			set
			{
				selectedElementUniqueIds = value;
			}
		}

		public List<string> PeelData
		{
			get
			{
				return this.peelData;
			}
			set
			{
				peelData = value;
			}
		}

		public List<double> ClippingData
		{
			get
			{
				return this.clippingData;
			}
			set
			{
				clippingData = value;
			}
		}

		public aux? CaptureItemID
		{
			get
			{
				return this.captureItemId;
			}
			set
			{
				captureItemId = value;
			}
		}

		public string FilterDescriptor
		{
			get
			{
				return this.filterDescriptor;
			}
			set
			{
				filterDescriptor = value;
			}
		}

		public List<int> WorkPackageFilterIDs
		{
			get
			{
				return this.workPackageFilterIds;
			}
			set
			{
				workPackageFilterIds = value;
			}
		}

		public DoubleFour MeasurePlane
		{
			get
			{
				return this.measurePlane;
			}
			set
			{
				measurePlane = value;
			}
		}

		public string Measurements
		{
			get
			{
				return this.measurements;
			}
			set
			{
				measurements = value;
			}
		}

		public string ViewPortExternalID
		{
			get
			{
				return this.viewPortExternalId;
			}
			set
			{
				viewPortExternalId = value;
			}
		}

		public List<KeyValueSharedIntString> pointCloudViewCaptureGroupIDs
		{
			get
			{
				return this.pointCloudViewCaptureGroupIds;
			}
			set
			{
				pointCloudViewCaptureGroupIds = value;
			}
		}

		public aux? ActiveCustomMapProviderID
		{
			get
			{
				return this.activeCustomMapProviderId;
			}
			set
			{
				activeCustomMapProviderId = value;
			}
		}

		public int? ActiveMapProviderType
		{
			get
			{
				return this.activeMapProviderType;
			}
			set
			{
				activeMapProviderType = value;
			}
		}

		public string MapOverlayState
		{
			get
			{
				return this.mapOverlayState;
			}
			set
			{
				mapOverlayState = value;
			}
		}
	}
}
