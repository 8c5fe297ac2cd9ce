/*
 * Holds a view's location and display settings as independently settable properties, with no
 * logic, validation or defaults of its own.
 */
using System.Collections.Generic;
using System.Management;

using Autodesk.Navisworks.Api;
using System.Windows;
using System.Security.Cryptography;

namespace PluginCore.RPC
{
    public class ViewLocationState
    {
        /// <summary>
        /// Being a non-nullable enum, this reads as the enum's zero value when never assigned.
        /// </summary>
        public ViewStateEnum ViewState { get; set; }
        /// <summary>
        /// Nullable numbers here and below stay null until assigned, so unset can be told apart
        /// from zero.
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
        /// No initializer, so this and the other lists are null until assigned; check before
        /// enumerating or adding.
        /// </summary>
        public List<string> SelectedElementUniqueIDs { get; set; }
        public List<string> PeelData { get; set; }

        public List<double> ClippingData { get; set; }
        public int? CaptureItemID { get; set; }
        public string FilterDescriptor { get; set; }
        public List<int> WorkPackageFilterIDs { get; set; }
        public DoubleFour MeasurePlane { get; set; }
        public string Measurements { get; set; }

        public string ViewPortExternalID { get; set; }

        public List<int> pointCloudViewCaptureGroupIDs { get; set; }
    }
}
