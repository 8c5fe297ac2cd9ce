/*
 * Holds a set of view properties as plain settable data with no logic of its own. Most members are
 * reference or nullable types, so they can stay null when unset.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class ViewLocationState
    {
        public ViewStateEnum ViewState { get; set; }
        /// <summary>
        /// Nullable&lt;int&gt; and double? are the same kind of type, so null marks an unset value
        /// rather than zero.
        /// </summary>
        public Nullable<int> BuildingBaseID { get; set; }
        public string DrawingExternalID { get; set; }
        public Nullable<int> DrawingID { get; set; }
        public string LevelExternalID { get; set; }
        public DoubleTwo View2 { get; set; }
        public DoubleThree View3 { get; set; }
        public DoubleThree Dir3 { get; set; }
        public DoubleThree Click3 { get; set; }
        public DoubleTwo LatLon { get; set; }
        public double? ZoomLevel { get; set; }

        /// <summary>
        /// No constructor or initializer creates these lists, so they start as null. Callers must
        /// check or assign them before adding items.
        /// </summary>
        public List<string> SelectedElementUniqueIDs { get; set; }
        public List<string> PeelData { get; set; }
        public List<double> ClippingData { get; set; }
        public Nullable<int> CaptureItemID { get; set; }
        public string FilterDescriptor { get; set; }
        public List<int> WorkPackageFilterIDs { get; set; }
        public DoubleFour MeasurePlane { get; set; }
        public string Measurements { get; set; }
        public string ViewPortExternalID { get; set; }
        public List<int> pointCloudViewCaptureGroupIDs { get; set; }
    }
}
