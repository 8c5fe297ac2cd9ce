/*
 * Plain data holder of settable properties with no behavior or validation. Nullable value types
 * such as BuildingBaseId, DrawingId and ZoomLevel let an unset field stay null instead of zero.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Client.Shared.Models.Location.ViewState;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class ViewLocationState
    {
        public ViewState ViewState { get; set; }

        public int? BuildingBaseId { get; set; }

        public string DrawingExternalId { get; set; }

        public int? DrawingId { get; set; }

        public string LevelExternalId { get; set; }

        public BimView3dState View2 { get; set; }

        public FloatVector3 View3 { get; set; }

        public FloatVector3 Dir3 { get; set; }

        public FloatVector3 Click3 { get; set; }

        public LatLon LatLon { get; set; }

        public double? ZoomLevel { get; set; }

        /// <summary>
        /// This list and every other list property here start null rather than empty, since none
        /// has an initializer.
        /// </summary>
        public List<string> SelectedElementUniqueIDs { get; set; }

        public List<string> PeelData { get; set; }

        public List<double> ClippingData { get; set; }

        /// <summary>
        /// CaptureItemId is a long, while the building and drawing IDs above are ints. Copying a
        /// long into an int field needs an explicit cast.
        /// </summary>
        public long? CaptureItemId { get; set; }

        public string FilterDescriptor { get; set; }

        public List<int> WorkPackageFilterIDs { get; set; }

        public PlaneData MeasurePlane { get; set; }

        public string Measurements { get; set; }

        public string ViewPortExternalId { get; set; }

        public List<KeyValueIntString> PointCloudViewCaptureGroupIds { get; set; }

        public long? ActiveCustomMapProviderId { get; set; }

        /// <summary>
        /// Any integer is accepted here, since nothing in this class restricts the value.
        /// </summary>
        public int? ActiveMapProviderType { get; set; }

        public string MapOverlayState { get; set; }
    }
}
