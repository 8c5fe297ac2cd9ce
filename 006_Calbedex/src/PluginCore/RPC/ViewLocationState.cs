/*
 * Holds the values that describe one view's state: an enum mode, optional building, drawing and
 * capture IDs, external ID strings, DoubleTwo, DoubleThree and DoubleFour values, zoom,
 * selections, clipping, filters and measurements. Each field sits behind a property that only
 * reads or writes it, with no validation, defaults or required order of calls.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
	public class ViewLocationState
	{
		/// <summary>
		/// Unlike the nullable members, this has no null state, so a new instance holds the enum's
		/// zero value until ViewState is set.
		/// </summary>
		private ViewStateEnum viewState;

		/// <summary>
		/// Nullable, so an unset ID stays null instead of reading as 0; drawingID, zoomLevel and
		/// captureItemID work the same way.
		/// </summary>
		private int? buildingBaseID;

		private string drawingExternalID;

		private int? drawingID;

		private string levelExternalID;

		private DoubleTwo view2;

		private DoubleThree view3;

		private DoubleThree dir3;

		private DoubleThree click3;

		private DoubleTwo latLon;

		private double? zoomLevel;

		/// <summary>
		/// No list field is created here, so every list property reads null until a caller assigns
		/// a list.
		/// </summary>
		private List<string> selectedElementUniqueIDs;

		private List<string> peelData;

		private List<double> clippingData;

		private int? captureItemID;

		private string filterDescriptor;

		private List<int> workPackageFilterIDs;

		private DoubleFour measurePlane;

		private string measurements;

		private string viewPortExternalID;

		private List<int> pointCloudViewCaptureGroupIDsValue;

		public ViewStateEnum ViewState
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

		public string DrawingExternalID
		{
			get
			{
				return drawingExternalID;
			}
			set
			{
				drawingExternalID = value;
			}
		}

		public int? DrawingID
		{
			get
			{
				return drawingID;
			}
			set
			{
				drawingID = value;
			}
		}

		public string LevelExternalID
		{
			get
			{
				return levelExternalID;
			}
			set
			{
				levelExternalID = value;
			}
		}

		public DoubleTwo View2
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

		public DoubleThree View3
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

		public DoubleThree Dir3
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

		public DoubleThree Click3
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

		public DoubleTwo LatLon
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

		/// <summary>
		/// The getter returns the stored list itself, so adding or removing items through it
		/// changes this object's state; the other list properties behave the same way.
		/// </summary>
		public List<string> SelectedElementUniqueIDs
		{
			get
			{
				return selectedElementUniqueIDs;
			}
			set
			{
				selectedElementUniqueIDs = value;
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

		public int? CaptureItemID
		{
			get
			{
				return captureItemID;
			}
			set
			{
				captureItemID = value;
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
				return workPackageFilterIDs;
			}
			set
			{
				workPackageFilterIDs = value;
			}
		}

		public DoubleFour MeasurePlane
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

		public string ViewPortExternalID
		{
			get
			{
				return viewPortExternalID;
			}
			set
			{
				viewPortExternalID = value;
			}
		}

		/// <summary>
		/// Backed by pointCloudViewCaptureGroupIDsValue; like every other property here, it stores
		/// whatever reference it is given, null included, without copying or checking it.
		/// </summary>
		public List<int> pointCloudViewCaptureGroupIDs
		{
			get
			{
				return pointCloudViewCaptureGroupIDsValue;
			}
			set
			{
				pointCloudViewCaptureGroupIDsValue = value;
			}
		}
	}
}
