/*
 * Holds settable properties describing a view state: an enum, optional IDs and numbers, compound
 * values, and lists of strings, doubles and ints, with no logic of its own.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Plugins;
using System.Collections.Generic;
using System.Windows.Interop;
using ComApiBridge;
using System.Windows.Forms;

namespace PluginCore.RPC
{
    #region ViewLocation
    public class ViewLocationState
    {
        /// <summary>
        /// Unlike most members here, this is a non-nullable enum, so a new instance holds the
        /// enum's zero value rather than null.
        /// </summary>
        public ViewStateEnum ViewState { get; set; }
        /// <summary>
        /// Nullable, so null can mark an absent ID apart from a real ID of zero.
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
        /// No list has an initializer, so each starts as null rather than empty; check for null
        /// before iterating.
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
    #endregion
}
