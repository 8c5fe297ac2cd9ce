/*
 * Holds a snapshot of a viewer location as a plain settable property bag with no behavior:
 * building, drawing and level references, camera and click positions, geographic position and
 * zoom, selection, clipping and filter data, measurements, and map provider state. Nothing is
 * validated or initialized here, so every list and string starts as null, and every nullable id or
 * number starts without a value until a caller fills it.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
    public class ViewLocationState
    {
        public ViewStateData ViewState
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so an unset id stays distinct from any real id; readers must test HasValue
        /// before using it.
        /// </summary>
        public EntityId? BuildingBaseId
        {
            get;
            set;
        }

        public String DrawingExternalId
        {
            get;
            set;
        }

        public EntityId? DrawingId
        {
            get;
            set;
        }

        public String LevelExternalId
        {
            get;
            set;
        }

        /// <summary>
        /// View2 is a Point2D while View3, Dir3 and Click3 use Vector33, so the 2D and 3D positions
        /// live in separate properties rather than one shared type.
        /// </summary>
        public Point2D View2
        {
            get;
            set;
        }

        public Vector33 View3
        {
            get;
            set;
        }

        public Vector33 Dir3
        {
            get;
            set;
        }

        public Vector33 Click3
        {
            get;
            set;
        }

        public Point2D LatLon
        {
            get;
            set;
        }

        public Double? ZoomLevel
        {
            get;
            set;
        }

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

        /// <summary>
        /// No length or layout is enforced on these values here.
        /// </summary>
        public List<double> ClippingData
        {
            get;
            set;
        }

        public EntityId? CaptureItemId
        {
            get;
            set;
        }

        public String FilterDescriptor
        {
            get;
            set;
        }

        public List<int> WorkPackageFilterIDs
        {
            get;
            set;
        }

        public MeasurePlane MeasurePlane
        {
            get;
            set;
        }

        public String Measurements
        {
            get;
            set;
        }

        public String ViewPortExternalId
        {
            get;
            set;
        }

        public List<KeyValueIntString> PointCloudViewCaptureGroupIds
        {
            get;
            set;
        }

        public EntityId? ActiveCustomMapProviderId
        {
            get;
            set;
        }

        public Int64? ActiveMapProviderType
        {
            get;
            set;
        }

        public String MapOverlayState
        {
            get;
            set;
        }
    }
}
