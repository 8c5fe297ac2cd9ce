/*
 * Captures the state of a view as a set of independent settable properties: ids for building,
 * drawing, level and view port, 2D and 3D positions, zoom, selection, filter and measurement data,
 * and map provider settings. No property checks its value or updates another, so related pairs
 * such as a drawing id and its external id can be set one without the other and can disagree.
 * Readers must handle any subset being unset.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Client.Models.VirtuoSpace
{
	public class ViewLocationState
	{
		private ViewState viewState;
		/// <summary>
		/// Nullable ints and longs start null, so null means not set and zero is a real value.
		/// </summary>
		private int? buildingBaseId;
		private string drawingExternalId;
		private int? drawingId;
		private string levelExternalId;
		/// <summary>
		/// Positions use two point types: Point for the 2D values View2 and LatLon, and Point3D for
		/// View3, Dir3 and Click3.
		/// </summary>
		private Point view2;
		private Point3D view3;
		private Point3D dir3;
		private Point3D click3;
		private Point latLon;
		/// <summary>
		/// A null zoom means no zoom level was recorded, which is not the same as zero.
		/// </summary>
		private double? zoomLevel;
		/// <summary>
		/// These list fields start null, and the setters store the caller's list itself, so changes
		/// made through one reference show in the other.
		/// </summary>
		private List<string> selectedElementUniqueIds;
		private List<string> peelData;
		private List<double> clippingData;
		private long? captureItemId;
		private string filterDescriptor;
		private List<int> workPackageFilterIds;
		private PlaneDefinition measurePlane;
		/// <summary>
		/// Measurements, FilterDescriptor and MapOverlayState are kept as opaque strings. This
		/// class does not parse or check them.
		/// </summary>
		private string measurements;
		private string viewPortExternalId;
		/// <summary>
		/// Pairs are kept in the order given, and nothing here removes duplicate keys.
		/// </summary>
		private List<KeyValueIntString> pointCloudViewCaptureGroupIds;
		private long? activeCustomMapProviderId;
		/// <summary>
		/// The map provider type is a plain nullable int rather than an enum, so any int value is
		/// accepted.
		/// </summary>
		private int? activeMapProviderType;
		private string mapOverlayState;

		public ViewState ViewState
		{
			get
			{
				return viewState;
			}
			set
			{
				viewState = value;
			}
		}

		public int? BuildingBaseId
		{
			get
			{
				return buildingBaseId;
			}
			set
			{
				buildingBaseId = value;
			}
		}

		public string DrawingExternalId
		{
			get
			{
				return drawingExternalId;
			}
			set
			{
				drawingExternalId = value;
			}
		}

		public int? DrawingId
		{
			get
			{
				return drawingId;
			}
			set
			{
				drawingId = value;
			}
		}

		public string LevelExternalId
		{
			get
			{
				return levelExternalId;
			}
			set
			{
				levelExternalId = value;
			}
		}

		public Point View2
		{
			get
			{
				return view2;
			}
			set
			{
				view2 = value;
			}
		}

		public Point3D View3
		{
			get
			{
				return view3;
			}
			set
			{
				view3 = value;
			}
		}

		public Point3D Dir3
		{
			get
			{
				return dir3;
			}
			set
			{
				dir3 = value;
			}
		}

		public Point3D Click3
		{
			get
			{
				return click3;
			}
			set
			{
				click3 = value;
			}
		}

		public Point LatLon
		{
			get
			{
				return latLon;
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
				return zoomLevel;
			}
			set
			{
				zoomLevel = value;
			}
		}

		public List<string> SelectedElementUniqueIDs
		{
			get
			{
				return selectedElementUniqueIds;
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
				return peelData;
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
				return clippingData;
			}
			set
			{
				clippingData = value;
			}
		}

		public long? CaptureItemId
		{
			get
			{
				return captureItemId;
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
				return filterDescriptor;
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
				return workPackageFilterIds;
			}
			set
			{
				workPackageFilterIds = value;
			}
		}

		public PlaneDefinition MeasurePlane
		{
			get
			{
				return measurePlane;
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
				return measurements;
			}
			set
			{
				measurements = value;
			}
		}

		public string ViewPortExternalId
		{
			get
			{
				return viewPortExternalId;
			}
			set
			{
				viewPortExternalId = value;
			}
		}

		public List<KeyValueIntString> PointCloudViewCaptureGroupIds
		{
			get
			{
				return pointCloudViewCaptureGroupIds;
			}
			set
			{
				pointCloudViewCaptureGroupIds = value;
			}
		}

		public long? ActiveCustomMapProviderId
		{
			get
			{
				return activeCustomMapProviderId;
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
				return activeMapProviderType;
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
				return mapOverlayState;
			}
			set
			{
				mapOverlayState = value;
			}
		}
	}
}
