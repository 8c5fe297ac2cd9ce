/*
 * Captures a viewer's location as one record: view state, building and drawing, vector positions,
 * zoom, selection, filters, measurements and map state, with a small room type alongside.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLocationState
    {
        public ViewStateEnum ViewState { get; set; }
        /// <summary>
        /// Nullable, so a state with no building can leave it unset.
        /// </summary>
        public int? BuildingBaseID { get; set; }
        public string DrawingExternalID { get; set; }
        /// <summary>
        /// The drawing is referenced both by an external string ID and by this nullable integer ID.
        /// </summary>
        public int? DrawingID { get; set; }
        public string LevelExternalID { get; set; }

        public DoubleTwo View2 { get; set; }
        public DoubleThree View3 { get; set; }
        public DoubleThree Dir3 { get; set; }

        public DoubleThree Click3 { get; set; }
        public DoubleTwo LatLon { get; set; }

        public double? ZoomLevel { get; set; }
        public List<string> SelectedElementUniqueIDs { get; set; }
        public List<string> PeelData { get; set; }
        public List<double> ClippingData { get; set; }
        public EntityId? CaptureItemID { get; set; }
        public string FilterDescriptor { get; set; }
        public List<int> WorkPackageFilterIDs { get; set; }
        public DoubleFour MeasurePlane { get; set; }
        public string Measurements { get; set; }

        public string ViewPortExternalID { get; set; }
        public List<KeyValueSharedIntString> pointCloudViewCaptureGroupIDs { get; set; }
        public EntityId? ActiveCustomMapProviderID { get; set; }
        public int? ActiveMapProviderType { get; set; }

        public string MapOverlayState { get; set; }
    }
    
    /// <summary>
    /// Names a room and its unique ID, declared in the same file as the location state.
    /// </summary>
    public class ViewRoom
    {
        public string Name { get; set; }
        public string UniqueID { get; set; }
    }
}
