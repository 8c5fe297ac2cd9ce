/*
 * Holds a snapshot of a viewer position as settable properties: view mode, building, drawing,
 * level and viewport IDs, 2D and 3D view coordinates, direction, click point, map coordinates and
 * zoom, selection, clipping, filters, measurements and map provider state. No property has an
 * initializer, so every string, list and nullable member starts as null, and any reader must allow
 * for that.
 */
using Calbedex.Plugins.Navisworks;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLocationState
    {
        public ViewStateEnum ViewState
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an absent building can be told apart from an ID of 0.
        /// </summary>
        public int? BuildingBaseID
        {
            get;
            set;
        }

        public string DrawingExternalID
        {
            get;
            set;
        }

        public int? DrawingID
        {
            get;
            set;
        }

        public string LevelExternalID
        {
            get;
            set;
        }

        public DoubleTwo View2
        {
            get;
            set;
        }

        public DoubleThree View3
        {
            get;
            set;
        }

        public DoubleThree Dir3
        {
            get;
            set;
        }

        public DoubleThree Click3
        {
            get;
            set;
        }

        public DoubleTwo LatLon
        {
            get;
            set;
        }

        public double? ZoomLevel
        {
            get;
            set;
        }

        /// <summary>
        /// The list is not created here, so a new instance holds null rather than an empty list.
        /// </summary>
        public List<string> SelectedElementUniqueIDs
        {
            get;
            set;
        }

        public List<string> PeelData
        {
            get;
            set;
        }

        public List<double> ClippingData
        {
            get;
            set;
        }

        public EntityId? CaptureItemID
        {
            get;
            set;
        }

        public string FilterDescriptor
        {
            get;
            set;
        }

        public List<int> WorkPackageFilterIDs
        {
            get;
            set;
        }

        public DoubleFour MeasurePlane
        {
            get;
            set;
        }

        public string Measurements
        {
            get;
            set;
        }

        public string ViewPortExternalID
        {
            get;
            set;
        }

        /// <summary>
        /// This is the only member named in lower case, so code that looks it up by name must use
        /// this casing.
        /// </summary>
        public List<KeyValueSharedIntString> pointCloudViewCaptureGroupIDs
        {
            get;
            set;
        }

        public EntityId? ActiveCustomMapProviderID
        {
            get;
            set;
        }

        public int? ActiveMapProviderType
        {
            get;
            set;
        }

        public string MapOverlayState
        {
            get;
            set;
        }
    }
}
