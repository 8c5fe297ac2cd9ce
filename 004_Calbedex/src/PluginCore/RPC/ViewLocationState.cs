/*
 * Holds a view's location and display settings as settable properties with no logic of its own;
 * its nullable numbers, strings and lists stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class ViewLocationState
    {
        public ViewStateEnum ViewState { get; set; }
        /// <summary>
        /// Nullable, so an unset ID reads as null rather than zero.
        /// </summary>
        public int? BuildingBaseID { get; set; }
        public string DrawingExternalID { get; set; }
        public int? DrawingID { get; set; }

        public string LevelExternalID { get; set; }

        public DoubleTwo View2 { get; set; }

        public DoubleThree View3 { get; set; }

        public DoubleThree Dir3 { get; set; }

        public DoubleThree Click3 { get; set; }

        public DoubleTwo LatLon { get; set; }

        public double? ZoomLevel { get; set; }

        /// <summary>
        /// No constructor creates this or the other lists, so readers must check for null before
        /// iterating or adding.
        /// </summary>
        public List<string> SelectedElementUniqueIDs { get; set; }
        public List<string> PeelData { get; set; }

        public List<double> ClippingData { get; set; }
        public int? CaptureItemID { get; set; }

        public string FilterDescriptor { get; set; }

        public List<int> WorkPackageFilterIDs { get; set; }

        public DoubleFour MeasurePlane { get; set; }

        public String Measurements { get; set; }

        public String ViewPortExternalID { get; set; }

        public List<int> pointCloudViewCaptureGroupIDs { get; set; }
    }


}
