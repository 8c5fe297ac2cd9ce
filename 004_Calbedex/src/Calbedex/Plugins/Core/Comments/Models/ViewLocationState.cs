/*
 * Plain data holder for a saved view location. It records which building base, drawing, level and
 * viewport a view refers to, together with 2D and 3D camera positions and direction, a clicked
 * point, map coordinates and zoom. It also keeps selected element IDs, peel and clipping data,
 * filters, measurements and map provider state. Every member is a settable auto-property with no
 * logic.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Comments.Models
{
    public class ViewLocationState
    {
        public ViewStateInfo ViewState { get; set; }
        /// <summary>
        /// Nullable, so a state can leave the building base unset.
        /// </summary>
        public EntityId? BuildingBaseId { get; set; }
        /// <summary>
        /// A drawing can be identified by this external string, by the EntityId below, or by both.
        /// </summary>
        public string DrawingExternalId { get; set; }
        public EntityId? DrawingId { get; set; }
        public string LevelExternalId { get; set; }

        public GeoPoint View2 { get; set; }
        public Double3 View3 { get; set; }

        public Double3 Dir3 { get; set; }
        public Double3 Click3 { get; set; }

        public GeoPoint LatLon { get; set; }

        /// <summary>
        /// Null means no zoom level was stored, which differs from a zoom of 0.
        /// </summary>
        public double? ZoomLevel { get; set; }

        public List<string> SelectedElementUniqueIDs { get; set; }

        /// <summary>
        /// for solibri Peel Model in screeninfor
        /// </summary>
        public List<string> PeelData { get; set; }

        /// <summary>
        /// clipping [x,y,z,alfa]
        /// </summary>
        public List<double> ClippingData { get; set; }

        public EntityId? CaptureItemId { get; set; }

        /// <summary>
        /// Calbedex FM Filter
        /// </summary>
        public string FilterDescriptor { get; set; }
        public List<int> WorkPackageFilterIDs { get; set; }

        /// <summary>
        /// Calbedex FM Measurements
        /// </summary>
        public MeasurePlaneInfo MeasurePlane { get; set; }
        public string Measurements { get; set; }
        public string ViewPortExternalId { get; set; }

        /// <summary>
        /// Int and string pairs, one per entry.
        /// </summary>
        public List<KeyValueIntString> PointCloudViewCaptureGroupIds { get; set; }

        public EntityId? ActiveCustomMapProviderId { get; set; }
        /// <summary>
        /// Held as a nullable long rather than an enum.
        /// </summary>
        public long? ActiveMapProviderType { get; set; }

        public string MapOverlayState { get; set; }
    }
}
