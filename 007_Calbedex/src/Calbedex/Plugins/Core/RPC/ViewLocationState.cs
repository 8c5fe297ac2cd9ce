/*
 * Captures a view's state as one object: a ViewStateEnum, IDs for a building base, drawing and
 * level, DoubleTwo, DoubleThree and DoubleFour values for view, direction, click, lat/lon and
 * measure plane, a zoom level, selections, peel and clipping data, filters, measurements, a
 * viewport ID, point-cloud capture groups and map provider settings. Every property is a direct
 * get/set over its private field, so the object does no work of its own. Nothing here ties which
 * fields are filled to the ViewState value, and nullable members let "not set" be null instead of
 * a default number.
 */
using System;
using System.Collections.Generic;


namespace Calbedex.Plugins.Core.RPC
{
    public class ViewLocationState
    {
        /// <summary>
        /// Defaults to the enum's zero value when never assigned.
        /// </summary>
        private ViewStateEnum ___ViewState;
        /// <summary>
        /// BuildingBaseID and DrawingID are nullable ints, so an ID of 0 stays distinct from an
        /// unset ID.
        /// </summary>
        private global::System.Nullable<int> ___BuildingBaseID;
        /// <summary>
        /// The drawing can be given both by this string external ID and by the nullable numeric
        /// DrawingID; the two are stored separately and nothing keeps them in agreement.
        /// </summary>
        private string ___DrawingExternalID;
        private global::System.Nullable<int> ___DrawingID;
        private string ___LevelExternalID;
        private DoubleTwo ___View2;
        private DoubleThree ___View3;
        private DoubleThree ___Dir3;
        private DoubleThree ___Click3;
        private DoubleTwo ___LatLon;
        /// <summary>
        /// Nullable so a zoom of 0 can be told apart from no zoom at all.
        /// </summary>
        private global::System.Nullable<double> ___ZoomLevel;
        /// <summary>
        /// None of the lists is created here; each stays null until assigned, so readers must check
        /// for null before enumerating, and an empty list and a null list are different states.
        /// </summary>
        private global::System.Collections.Generic.List<string> ___SelectedElementUniqueIDs;
        private global::System.Collections.Generic.List<string> ___PeelData;
        /// <summary>
        /// A flat list of doubles with no length enforced; how many values make up one clipping
        /// entry is left to the code that fills and reads it.
        /// </summary>
        private global::System.Collections.Generic.List<double> ___ClippingData;
        /// <summary>
        /// CaptureItemID and ActiveCustomMapProviderID use nullable types, so null means no value
        /// is set.
        /// </summary>
        private global::System.Nullable<wt> ___CaptureItemID;
        /// <summary>
        /// FilterDescriptor, Measurements and MapOverlayState are kept as raw strings; this class
        /// does not parse or validate their contents.
        /// </summary>
        private string ___FilterDescriptor;
        private global::System.Collections.Generic.List<int> ___WorkPackageFilterIDs;
        private DoubleFour ___MeasurePlane;
        private string ___Measurements;
        private string ___ViewPortExternalID;
        private global::System.Collections.Generic.List<KeyValueSharedIntString> ___pointCloudViewCaptureGroupIDs;
        private global::System.Nullable<wt> ___ActiveCustomMapProviderID;
        private global::System.Nullable<int> ___ActiveMapProviderType;
        private string ___MapOverlayState;

        public ViewStateEnum ViewState
        {
            get
            {
                return this.___ViewState;
            }
            set
            {
                this.___ViewState = value;
            }
        }

        public global::System.Nullable<int> BuildingBaseID
        {
            get
            {
                return this.___BuildingBaseID;
            }
            set
            {
                this.___BuildingBaseID = value;
            }
        }

        public string DrawingExternalID
        {
            get
            {
                return this.___DrawingExternalID;
            }
            set
            {
                this.___DrawingExternalID = value;
            }
        }

        public global::System.Nullable<int> DrawingID
        {
            get
            {
                return this.___DrawingID;
            }
            set
            {
                this.___DrawingID = value;
            }
        }

        public string LevelExternalID
        {
            get
            {
                return this.___LevelExternalID;
            }
            set
            {
                this.___LevelExternalID = value;
            }
        }

        public DoubleTwo View2
        {
            get
            {
                return this.___View2;
            }
            set
            {
                this.___View2 = value;
            }
        }

        public DoubleThree View3
        {
            get
            {
                return this.___View3;
            }
            set
            {
                this.___View3 = value;
            }
        }

        public DoubleThree Dir3
        {
            get
            {
                return this.___Dir3;
            }
            set
            {
                this.___Dir3 = value;
            }
        }

        public DoubleThree Click3
        {
            get
            {
                return this.___Click3;
            }
            set
            {
                this.___Click3 = value;
            }
        }

        public DoubleTwo LatLon
        {
            get
            {
                return this.___LatLon;
            }
            set
            {
                this.___LatLon = value;
            }
        }

        public global::System.Nullable<double> ZoomLevel
        {
            get
            {
                return this.___ZoomLevel;
            }
            set
            {
                this.___ZoomLevel = value;
            }
        }

        /// <summary>
        /// The getter hands out the stored list itself, not a copy, so adding or removing elements
        /// through it changes this object's state directly.
        /// </summary>
        public global::System.Collections.Generic.List<string> SelectedElementUniqueIDs
        {
            get
            {
                return this.___SelectedElementUniqueIDs;
            }
            set
            {
                this.___SelectedElementUniqueIDs = value;
            }
        }

        public global::System.Collections.Generic.List<string> PeelData
        {
            get
            {
                return this.___PeelData;
            }
            set
            {
                this.___PeelData = value;
            }
        }

        public global::System.Collections.Generic.List<double> ClippingData
        {
            get
            {
                return this.___ClippingData;
            }
            set
            {
                this.___ClippingData = value;
            }
        }

        public global::System.Nullable<wt> CaptureItemID
        {
            get
            {
                return this.___CaptureItemID;
            }
            set
            {
                this.___CaptureItemID = value;
            }
        }

        public string FilterDescriptor
        {
            get
            {
                return this.___FilterDescriptor;
            }
            set
            {
                this.___FilterDescriptor = value;
            }
        }

        /// <summary>
        /// Holds plain ints; duplicates are neither removed nor rejected here.
        /// </summary>
        public global::System.Collections.Generic.List<int> WorkPackageFilterIDs
        {
            get
            {
                return this.___WorkPackageFilterIDs;
            }
            set
            {
                this.___WorkPackageFilterIDs = value;
            }
        }

        public DoubleFour MeasurePlane
        {
            get
            {
                return this.___MeasurePlane;
            }
            set
            {
                this.___MeasurePlane = value;
            }
        }

        public string Measurements
        {
            get
            {
                return this.___Measurements;
            }
            set
            {
                this.___Measurements = value;
            }
        }

        public string ViewPortExternalID
        {
            get
            {
                return this.___ViewPortExternalID;
            }
            set
            {
                this.___ViewPortExternalID = value;
            }
        }

        /// <summary>
        /// Elements are KeyValueSharedIntString entries; like the other lists, this collection is
        /// shared by reference with whoever set or read it.
        /// </summary>
        public global::System.Collections.Generic.List<KeyValueSharedIntString> pointCloudViewCaptureGroupIDs
        {
            get
            {
                return this.___pointCloudViewCaptureGroupIDs;
            }
            set
            {
                this.___pointCloudViewCaptureGroupIDs = value;
            }
        }

        public global::System.Nullable<wt> ActiveCustomMapProviderID
        {
            get
            {
                return this.___ActiveCustomMapProviderID;
            }
            set
            {
                this.___ActiveCustomMapProviderID = value;
            }
        }

        /// <summary>
        /// A nullable int rather than an enum, so any integer can be stored, and null means unset.
        /// </summary>
        public global::System.Nullable<int> ActiveMapProviderType
        {
            get
            {
                return this.___ActiveMapProviderType;
            }
            set
            {
                this.___ActiveMapProviderType = value;
            }
        }

        public string MapOverlayState
        {
            get
            {
                return this.___MapOverlayState;
            }
            set
            {
                this.___MapOverlayState = value;
            }
        }
    }
}
