/*
 * Holds the state of a view as a flat set of readable and writable values: a view-state enum,
 * building, drawing, level and viewport identifiers, 2D and 3D vectors, a zoom level, lists of
 * selected elements, peel, clipping and filter data, a measure plane, and map provider settings.
 * Every property only reads or writes its own backing field, with no validation, defaults or links
 * between fields. Any consistency between values, such as a drawing id matching its external id,
 * has to be kept by the code that fills the object.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Calbedex.Plugins.Core.Client.Shared.Models;
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    public class ViewLocationState
    {
        /// <summary>
        /// As a non-nullable enum, the view state is never null and holds the enum's zero value
        /// until it is set.
        /// </summary>
        private BoxViewStateEnum _viewState;
        /// <summary>
        /// The int? and Guid? fields start as null, so an id that was never set can be told apart
        /// from 0 or Guid.Empty.
        /// </summary>
        private int? _buildingBaseId;
        private string _drawingExternalId;
        private int? _drawingId;
        private string _levelExternalId;
        private Vector2D _view2;
        private Vector3D _view3;
        private Vector3D _dir3;
        private Vector3D _click3;
        private Vector2D _latLon;
        private double? _zoomLevel;
        /// <summary>
        /// None of the list fields is initialized, so each list property returns null until a list
        /// is assigned, and callers must check for null before adding to it or iterating it.
        /// </summary>
        private List<string> _selectedElementUniqueIDs ;
        private List<string> _peelData ;
        private List<double> _clippingData ;
        private Guid? _captureItemId;
        private string _filterDescriptor;
        private List<int> _workPackageFilterIDs ;
        private Plane3D _measurePlane;
        private string _measurements;
        private string _viewPortExternalId ;
        private List<KeyValueIntString> _pointCloudViewCaptureGroupIds ;
        private Guid? _activeCustomMapProviderId;
        private int? _activeMapProviderType;
        private string _mapOverlayState;
        /// <summary>
        /// Setters store the reference they are given, so a list assigned to this object is shared
        /// with the caller and later changes to it are seen here too.
        /// </summary>
        public BoxViewStateEnum ViewState
        {
            get
            {
                return _viewState;
            }

            set
            {
                _viewState = value;
            }
        }

        public int? BuildingBaseId
        {
            get
            {
                return _buildingBaseId;
            }

            set
            {
                _buildingBaseId = value;
            }
        }

        public string DrawingExternalId
        {
            get
            {
                return _drawingExternalId;
            }

            set
            {
                _drawingExternalId = value;
            }
        }

        public int? DrawingId
        {
            get
            {
                return _drawingId;
            }

            set
            {
                _drawingId = value;
            }
        }

        public string LevelExternalId
        {
            get
            {
                return _levelExternalId;
            }

            set
            {
                _levelExternalId = value;
            }
        }

        public Vector2D View2
        {
            get
            {
                return _view2;
            }

            set
            {
                _view2 = value;
            }
        }

        public Vector3D View3
        {
            get
            {
                return _view3;
            }

            set
            {
                _view3 = value;
            }
        }

        public Vector3D Dir3
        {
            get
            {
                return _dir3;
            }

            set
            {
                _dir3 = value;
            }
        }

        public Vector3D Click3
        {
            get
            {
                return _click3;
            }

            set
            {
                _click3 = value;
            }
        }

        public Vector2D LatLon
        {
            get
            {
                return _latLon;
            }

            set
            {
                _latLon = value;
            }
        }

        /// <summary>
        /// Null means no zoom level was recorded, which is distinct from a zoom of 0.
        /// </summary>
        public double? ZoomLevel
        {
            get
            {
                return _zoomLevel;
            }

            set
            {
                _zoomLevel = value;
            }
        }

        public List<string> SelectedElementUniqueIDs
        {
            get
            {
                return _selectedElementUniqueIDs;
            }

            set
            {
                _selectedElementUniqueIDs = value;
            }
        }

        public List<string> PeelData
        {
            get
            {
                return _peelData;
            }

            set
            {
                _peelData = value;
            }
        }

        /// <summary>
        /// A flat list of doubles; nothing here fixes its length or how its numbers are grouped, so
        /// the code that reads it must use the same layout as the code that writes it.
        /// </summary>
        public List<double> ClippingData
        {
            get
            {
                return _clippingData;
            }

            set
            {
                _clippingData = value;
            }
        }

        public Guid? CaptureItemId
        {
            get
            {
                return _captureItemId;
            }

            set
            {
                _captureItemId = value;
            }
        }

        public string FilterDescriptor
        {
            get
            {
                return _filterDescriptor;
            }

            set
            {
                _filterDescriptor = value;
            }
        }

        /// <summary>
        /// These work package ids are ints, while the capture item id is a Guid; the two kinds of
        /// ids live in separate fields and are never converted into each other.
        /// </summary>
        public List<int> WorkPackageFilterIDs
        {
            get
            {
                return _workPackageFilterIDs;
            }

            set
            {
                _workPackageFilterIDs = value;
            }
        }

        public Plane3D MeasurePlane
        {
            get
            {
                return _measurePlane;
            }

            set
            {
                _measurePlane = value;
            }
        }

        public string Measurements
        {
            get
            {
                return _measurements;
            }

            set
            {
                _measurements = value;
            }
        }

        public string ViewPortExternalId
        {
            get
            {
                return _viewPortExternalId;
            }

            set
            {
                _viewPortExternalId = value;
            }
        }

        /// <summary>
        /// Each entry pairs an int key with a string value, and because this is a plain list,
        /// duplicate keys are not prevented.
        /// </summary>
        public List<KeyValueIntString> PointCloudViewCaptureGroupIds
        {
            get
            {
                return _pointCloudViewCaptureGroupIds;
            }

            set
            {
                _pointCloudViewCaptureGroupIds = value;
            }
        }

        public Guid? ActiveCustomMapProviderId
        {
            get
            {
                return _activeCustomMapProviderId;
            }

            set
            {
                _activeCustomMapProviderId = value;
            }
        }

        /// <summary>
        /// A plain nullable int rather than an enum, so no range is enforced; it is not checked
        /// against ActiveCustomMapProviderId either.
        /// </summary>
        public int? ActiveMapProviderType
        {
            get
            {
                return _activeMapProviderType;
            }

            set
            {
                _activeMapProviderType = value;
            }
        }

        public string MapOverlayState
        {
            get
            {
                return _mapOverlayState;
            }

            set
            {
                _mapOverlayState = value;
            }
        }
    }
}
