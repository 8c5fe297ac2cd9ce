/*
 * Captures a snapshot of a viewer's location and display settings as a plain data object. Each
 * property reads and writes one private field with no validation, so callers can set any
 * combination of values. The class enforces no consistency between related values such as
 * DrawingExternalID and DrawingID. The nullable ints, double and strings read null until assigned,
 * which lets a consumer tell an unset value from 0. The List fields also start null and are stored
 * by reference, not copied.
 */
using System.Collections.Generic;




namespace Calbedex.Plugins.Core.RPC
{
	public class ViewLocationState
	{
		/// <summary>
		/// Starts at ViewStateEnum's zero value, so a newly built state already has a view state
		/// even if none was chosen.
		/// </summary>
		private ViewStateEnum _ViewState;

		private int? _BuildingBaseID;

		private string _DrawingExternalID;

		private int? _DrawingID;

		private string _LevelExternalID;

		private DoubleTwo _View2;

		private DoubleThree _View3;

		private DoubleThree _Dir3;

		private DoubleThree _Click3;

		private DoubleTwo _LatLon;

		/// <summary>
		/// Null means no zoom was recorded; no range is enforced on a value that is set.
		/// </summary>
		private double? _ZoomLevel;

		/// <summary>
		/// These lists start null, so readers must check before iterating. The setter keeps the
		/// caller's list, so later edits to that list also change this state.
		/// </summary>
		private List<string> _SelectedElementUniqueIDs;

		private List<string> _PeelData;

		/// <summary>
		/// Holds a flat list of doubles; the class imposes no length or grouping on it.
		/// </summary>
		private List<double> _ClippingData;

		private eq? _CaptureItemID;

		/// <summary>
		/// FilterDescriptor, Measurements and MapOverlayState are free-form strings here; the class
		/// neither parses nor checks their content.
		/// </summary>
		private string _FilterDescriptor;

		private List<int> _WorkPackageFilterIDs;

		private DoubleFour _MeasurePlane;

		private string _Measurements;

		private string _ViewPortExternalID;

		/// <summary>
		/// Entries are KeyValueSharedIntString items; duplicates and null entries are not filtered
		/// out.
		/// </summary>
		private List<KeyValueSharedIntString> _pointCloudViewCaptureGroupIDs;

		private eq? _ActiveCustomMapProviderID;

		/// <summary>
		/// A plain int? rather than an enum, so any integer is accepted; null means no provider
		/// type is set.
		/// </summary>
		private int? _ActiveMapProviderType;

		private string _MapOverlayState;

		public ViewStateEnum ViewState
		{
			get
			{
				return this._ViewState;
            }
			set
			{
				this._ViewState = value;
			}
		}

		public int? BuildingBaseID
		{
			get
			{
				return this._BuildingBaseID;
            }
			set
			{
				this._BuildingBaseID = value;
			}
		}

		public string DrawingExternalID
		{
			get
			{
				return this._DrawingExternalID;
            }
			set
			{
				this._DrawingExternalID = value;
			}
		}

		public int? DrawingID
		{
			get
			{
				return this._DrawingID;
            }
			set
			{
				this._DrawingID = value;
			}
		}

		public string LevelExternalID
		{
			get
			{
				return this._LevelExternalID;
            }
			set
			{
				this._LevelExternalID = value;
			}
		}

		public DoubleTwo View2
		{
			get
			{
				return this._View2;
            }
			set
			{
				this._View2 = value;
			}
		}

		public DoubleThree View3
		{
			get
			{
				return this._View3;
            }
			set
			{
				this._View3 = value;
			}
		}

		public DoubleThree Dir3
		{
			get
			{
				return this._Dir3;
            }
			set
			{
				this._Dir3 = value;
			}
		}

		public DoubleThree Click3
		{
			get
			{
				return this._Click3;
            }
			set
			{
				this._Click3 = value;
			}
		}

		public DoubleTwo LatLon
		{
			get
			{
				return this._LatLon;
            }
			set
			{
				this._LatLon = value;
			}
		}

		public double? ZoomLevel
		{
			get
			{
				return this._ZoomLevel;
            }
			set
			{
				this._ZoomLevel = value;
			}
		}

		public List<string> SelectedElementUniqueIDs
		{
			get
			{
				return this._SelectedElementUniqueIDs;
            }
			set
			{
				this._SelectedElementUniqueIDs = value;
			}
		}

		public List<string> PeelData
		{
			get
			{
				return this._PeelData;
            }
			set
			{
				this._PeelData = value;
			}
		}

		public List<double> ClippingData
		{
			get
			{
				return this._ClippingData;
            }
			set
			{
				this._ClippingData = value;
			}
		}

		public eq? CaptureItemID
		{
			get
			{
				return this._CaptureItemID;
            }
			set
			{
				this._CaptureItemID = value;
			}
		}

		public string FilterDescriptor
		{
			get
			{
				return this._FilterDescriptor;
            }
			set
			{
				this._FilterDescriptor = value;
			}
		}

		public List<int> WorkPackageFilterIDs
		{
			get
			{
				return this._WorkPackageFilterIDs;
            }
			set
			{
				this._WorkPackageFilterIDs = value;
			}
		}

		public DoubleFour MeasurePlane
		{
			get
			{
				return this._MeasurePlane;
            }
			set
			{
				this._MeasurePlane = value;
			}
		}

		public string Measurements
		{
			get
			{
				return this._Measurements;
            }
			set
			{
				this._Measurements = value;
			}
		}

		public string ViewPortExternalID
		{
			get
			{
				return this._ViewPortExternalID;
            }
			set
			{
				this._ViewPortExternalID = value;
			}
		}

		/// <summary>
		/// The property name keeps its field's lowercase initial, unlike every other property in
		/// the class.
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

		public eq? ActiveCustomMapProviderID
		{
			get
			{
				return this._ActiveCustomMapProviderID;
            }
			set
			{
				this._ActiveCustomMapProviderID = value;
			}
		}

		public int? ActiveMapProviderType
		{
			get
			{
				return this._ActiveMapProviderType;
            }
			set
			{
				this._ActiveMapProviderType = value;
			}
		}

		public string MapOverlayState
		{
			get
			{
				return this._MapOverlayState;
            }
			set
			{
				this._MapOverlayState = value;
			}
		}
	}
}
