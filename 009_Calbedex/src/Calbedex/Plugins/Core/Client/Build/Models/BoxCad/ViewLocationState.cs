/*
 * Holds a snapshot of a view as a plain mutable bag of auto-properties with no logic, checks or
 * defaults, so each nullable or reference member stays null until a caller sets it.
 */
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
 using System.Collections.Generic;
 
 public class ViewLocationState
 {
 public ViewState ViewState
 {
 set;
 get;
 }
 public int? BuildingBaseId
 {
 set;
 get;
 }
 public string DrawingExternalId
 {
 set;
 get;
 }
 public int? DrawingId
 {
 set;
 get;
 }
 public string LevelExternalId
 {
 set;
 get;
 }
 public Vector2 View2
 {
 set;
 get;
 }
 public Vector3 View3
 {
 set;
 get;
 }
 public Vector3 Dir3
 {
 set;
 get;
 }
 public Vector3 Click3
 {
 set;
 get;
 }
 public Vector2 LatLon
 {
 set;
 get;
 }
 public double? ZoomLevel
 {
 set;
 get;
 }
 /// <summary>
 /// No initializer, so this list is null rather than empty on a new instance and must be assigned
 /// before items are added.
 /// </summary>
 public List<string> SelectedElementUniqueIDs
 {
 set;
 get;
 }
 public List<string> PeelData
 {
 set;
 get;
 }
 public List<double> ClippingData
 {
 set;
 get;
 }
 public EntityId? CaptureItemId
 {
 set;
 get;
 }
 public string FilterDescriptor
 {
 set;
 get;
 }
 public List<int> WorkPackageFilterIDs
 {
 set;
 get;
 }
 public MeasurePlane MeasurePlane
 {
 set;
 get;
 }
 public string Measurements
 {
 set;
 get;
 }
 public string ViewPortExternalId
 {
 set;
 get;
 }
 public List<Shared.Models.KeyValueIntString> PointCloudViewCaptureGroupIds
 {
 set;
 get;
 }
 public EntityId? ActiveCustomMapProviderId
 {
 set;
 get;
 }
 /// <summary>
 /// Nullable, so an unset provider type stays null instead of zero.
 /// </summary>
 public int? ActiveMapProviderType
 {
 set;
 get;
 }
 public string MapOverlayState
 {
 set;
 get;
 }
 }
}
