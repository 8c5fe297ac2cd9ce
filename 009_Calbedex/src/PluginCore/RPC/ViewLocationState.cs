/*
 * Holds a view's location state as a plain property bag with no behavior; every member except
 * ViewState starts as null, so a reader can tell an unset value from a zero or empty one.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class ViewLocationState
    {
        /// <summary>
        /// Not nullable, so an unset instance carries the enum's zero value rather than null.
        /// </summary>
        public ViewStateEnum ViewState { get; set; }
        public int? BuildingBaseID { get; set; } = null;
        public string DrawingExternalID { get; set; } = null;
        public int? DrawingID { get; set; } = null;
        /// <summary>
        /// Has no initializer, but as a string it still starts null like the others.
        /// </summary>
        public string LevelExternalID { get; set; }
        public DoubleTwo View2 { get; set; } = null;
        public DoubleThree View3 { get; set; } = null;
        public DoubleThree Dir3 { get; set; } = null;
        public DoubleThree Click3 { get; set; } = null;
        public DoubleTwo LatLon { get; set; } = null;
        /// <summary>
        /// Nullable, so a missing zoom stays distinct from a zoom of 0.
        /// </summary>
        public double? ZoomLevel { get; set; } = null;
        /// <summary>
        /// The list members default to null rather than empty, so code that iterates them must
        /// check for null first.
        /// </summary>
        public List<string> SelectedElementUniqueIDs { get; set; } = null;
        public List<string> PeelData { get; set; } = null;
        public List<double> ClippingData { get; set; } = null;
        public int? CaptureItemID { get; set; } = null;
        public string FilterDescriptor { get; set; } = null;
        public List<int> WorkPackageFilterIDs { get; set; } = null;
        public DoubleFour MeasurePlane { get; set; } = null;
        public string Measurements { get; set; } = null;
        public string ViewPortExternalID { get; set; } = null;
        public List<int> pointCloudViewCaptureGroupIDs { get; set; } = null;
    }

}
