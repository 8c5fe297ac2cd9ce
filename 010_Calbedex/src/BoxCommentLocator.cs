/*
 * Finds model items in the active Navisworks document and maps them between the app's component
 * lists and the view's section state. GUID searches feed two paths: matching stored GUIDs back to
 * items, and choosing which items to record as peeling elements from their hidden flag. Clipping
 * planes are read from and written to the view as JSON. When written planes are six axis-aligned
 * faces, they are packed as an oriented box with at most one rotation angle; otherwise they are
 * written as loose planes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments.Models;
using Application = Autodesk.Navisworks.Api.Application;
using Math = System.Math;
using Newtonsoft.Json;

public sealed class BoxCommentLocator
{
    /// <summary>
    /// Searches every item with the given condition group. PruneBelowMatch is false, so descendants
    /// of a match are still tested and can match too.
    /// </summary>
    public static ModelItemCollection FindItemsBySearch(Document doc, SearchConditionCollection searchcondition)
    {
        Search element_search = new();
        element_search.SearchConditions.AddGroup(searchcondition);
        element_search.Selection.SelectAll();
        element_search.Locations = SearchLocations.DescendantsAndSelf;
        element_search.PruneBelowMatch = false;
        return element_search.FindAll(doc, false);
    }

    public static (List<ModelItem> PeelItems, List<ModelItem> KeepItems) SplitItemsByGuidMatch(Document doc,
        List<BoxCommentLocationModelComponent> componentsToPeel,
        List<BoxCommentLocationModelComponent> componentToKeep, ref Progress progress)
    {
        List<ModelItem> peelItems = new();
        List<ModelItem> keepItems = new();
        if (componentsToPeel.Count == 0 && componentToKeep.Count == 0)
        {
            return (peelItems, keepItems);
        }

        // Duplicate GUIDs collapse in the sets. An item whose GUID is in both sets is added to
        // both lists.
        HashSet<string> peelGuids = new(componentsToPeel.Select((x => x.IfcGuid)));
        HashSet<string> keepGuids = new(componentToKeep.Select((x => x.IfcGuid)));
        var rootModelItems = doc.Models.CreateCollectionFromRootItems();
        ModelItemCollection visibleItems = CollectItemsWithGuid(rootModelItems, false);
        int count = visibleItems.Count;
        int i = 0;
        foreach (ModelItem modelItem in visibleItems)
        {
            // Cancel and progress are checked only every 1000 items. For 2500 items, progress
            // reports 0, 0.4 and 0.8, then 1.0 after the loop. When the count is zero the loop
            // never runs, so the division is never reached.
            if (i % 1000 == 0)
            {
                if (progress.IsCanceled)
                {
                    // On cancel, fresh empty lists are returned and the partial matches are
                    // dropped.
                    return (new List<ModelItem>(), new List<ModelItem>());
                }

                progress.Update((double)i / count);
            }

            // The GUID is read from a named property first. Items without that property fall back
            // to their instance GUID, formatted by GuidFormatter, in the else branch.
            string? guid = modelItem.PropertyCategories.FindPropertyByName(StringResolver.ResolveString(194186505), StringResolver.ResolveString(194186547))?.Value.ToDisplayString();
            if (guid != null)
            {
                if (peelGuids.Contains(guid))
                {
                    peelItems.Add(modelItem);
                }

                if (keepGuids.Contains(guid))
                {
                    keepItems.Add(modelItem);
                }
            }
            else
            {
                var itemGuid = GuidFormatter.GetComponentGuid(modelItem.InstanceGuid);
                if (peelGuids.Contains(itemGuid))
                {
                    peelItems.Add(modelItem);
                }

                if (keepGuids.Contains(itemGuid))
                {
                    keepItems.Add(modelItem);
                }
            }

            i++;
        }

        progress.Update(1d);
        return (peelItems, keepItems);
    }

    /// <summary>
    /// When the limit tracker's TrySetHeight returns true for the item count, the selection is
    /// rejected as a whole with an empty list. Parents of selected items without a GUID are
    /// included, and hidden items are filtered out.
    /// </summary>
    public static List<BoxCommentLocationModelComponent> GetComponentsFromSelection(Document doc, ProcessCleaner.ResourceLimitTracker limitTracker)
    {
        var selectedItems = CollectItemsWithGuid(doc.CurrentSelection.SelectedItems, true);
        if (limitTracker.TrySetHeight(selectedItems.Count))
        {
            return new List<BoxCommentLocationModelComponent>();
        }

        return selectedItems
                            .Where(x => !x.IsHidden)
                            .Select(NavisworksUtils.CreateComponent)
                            .ToList();
    }

    /// <summary>
    /// Fills one of two bool-keyed lists and stores the larger one, which is the only non-empty one
    /// unless both are empty. ElementsDefaultHidden is set to the negation of that list's key. Any
    /// exception leaves the model with no peeling elements and ElementsDefaultHidden set to false.
    /// </summary>
    public static void BuildPeelingFromComments(Document doc,
        ref BoxCommentLocationModel boxCommentLocationModel, ProcessCleaner.ResourceLimitTracker limitTracker)
    {
        IDictionary<bool, List<BoxCommentLocationModelComponent>> peelingModelItemsRoot = default!;
        Stopwatch sw = new Stopwatch();
        try
        {
            peelingModelItemsRoot = new Dictionary<bool, List<BoxCommentLocationModelComponent>>(2)
            {
                [true] = new(),
                [false] = new(),
            };
            sw.Start();
            FindPeelingComponentsAndVisibility(peelingModelItemsRoot, doc, limitTracker);
            sw.Stop();

            // Logs the number of components found and the elapsed milliseconds.
            Logger.LogError(String.Format(StringResolver.ResolveString(194187121), peelingModelItemsRoot.Values.Sum(x => x.Count), sw.Elapsed.TotalMilliseconds), null);

            // OrderByDescending is stable, so when both lists are empty the entry the dictionary
            // enumerates first is chosen.
            var allComponents = peelingModelItemsRoot.OrderByDescending(x => x.Value.Count).First();
            boxCommentLocationModel.PeelingElements = allComponents.Value.ToList();
            boxCommentLocationModel.ElementsDefaultHidden = !allComponents.Key;
        }
        catch (AccessViolationException ex)
        {
            Logger.LogFatal(StringResolver.ResolveString(194187017), ex);
            boxCommentLocationModel.PeelingElements = new List<BoxCommentLocationModelComponent>(0);
            boxCommentLocationModel.ElementsDefaultHidden = false;
        }
        catch (Exception ex)
        {
            Logger.LogFatal(StringResolver.ResolveString(194187040), ex);
            boxCommentLocationModel.PeelingElements = new List<BoxCommentLocationModelComponent>(0);
            boxCommentLocationModel.ElementsDefaultHidden = false;
        }
    }

    /// <summary>
    /// Splits GUID items into those under the hidden-flag search and all the rest. Only the smaller
    /// group is stored: under key true for the first group, under false for the rest. When the
    /// limit tracker's TrySetWidthAndDepth returns true, nothing is stored.
    /// </summary>
    private static void FindPeelingComponentsAndVisibility(
        IDictionary<bool, List<BoxCommentLocationModelComponent>> peelingModelItemsRoot,
        Document doc, ProcessCleaner.ResourceLimitTracker limitTracker)
    {
        var rootModelItems = FindItemsInvisibleByIfcGuid(doc.Models.CreateCollectionFromRootItems());

        // The first group must be collected before Invert, because Invert changes rootModelItems
        // in place.
        var visibleItems = CollectItemsWithGuid(rootModelItems, true);
        // After Invert, the collection holds the items that were not in the hidden-flag result.
        rootModelItems.Invert(doc);
        var hiddenItems = CollectItemsWithGuid(rootModelItems, true);
        var hiddenOrNoParentItems = hiddenItems;

        if (limitTracker.TrySetWidthAndDepth(visibleItems.Count, hiddenOrNoParentItems.Count))
        {
            return;
        }

        // On a tie the else branch stores the second group under false.
        if (visibleItems.Count < hiddenOrNoParentItems.Count)
        {
            peelingModelItemsRoot[true].AddRange(visibleItems.Select(NavisworksUtils.CreateComponent).ToList());
        }
        else
        {
            peelingModelItemsRoot[false].AddRange(hiddenOrNoParentItems.Select(NavisworksUtils.CreateComponent).ToList());
        }
    }

    /// <summary>
    /// Returns items at or below the input that carry an item GUID property. The search runs
    /// against Application.ActiveDocument, not a passed document. With includeParents, input items
    /// lacking a GUID are replaced by their parent, added only if that parent exists and has a
    /// non-empty instance GUID.
    /// </summary>
    public static ModelItemCollection CollectItemsWithGuid(ModelItemCollection modelItems, bool includeParents)
    {
        Search guidSearch = new();
        guidSearch.SearchConditions
                  .Add(SearchCondition
                      .HasPropertyByName(
                           PropertyCategoryNames.Item,
                           DataPropertyNames.ItemGuid
                       ));
        guidSearch.Selection.CopyFrom(modelItems);
        guidSearch.Locations = SearchLocations.DescendantsAndSelf;
        guidSearch.PruneBelowMatch = false;
        ModelItemCollection visibleItemsWithGuids = guidSearch.FindAll(Application.ActiveDocument, false);
        // Input items missing from the result have no GUID themselves. An example is a geometry
        // node under a GUID-bearing parent.
        var nonVisibleItems = modelItems.Where((x) => !visibleItemsWithGuids.Contains(x));
        if (nonVisibleItems.Count() > 0 && includeParents)
        {
            return AddAncestors(nonVisibleItems, visibleItemsWithGuids);
        }

        return visibleItemsWithGuids!;
    }

    /// <summary>
    /// Adds to and returns the same collection it was given, so the search result is changed in
    /// place.
    /// </summary>
    private static ModelItemCollection AddAncestors(IEnumerable<ModelItem> nonVisibleItems,
        ModelItemCollection visibleItemsWithGuids)
    {
        ModelItem ancestor = null!;
        foreach (var toSwap in nonVisibleItems)
        {
            ModelItem parent = toSwap.Parent;
            ancestor = parent;
            if (ancestor != null)
            {
                if (ancestor.InstanceGuid != Guid.Empty)
                {
                    visibleItemsWithGuids.Add(ancestor);
                }
            }
        }

        return visibleItemsWithGuids;
    }

    /// <summary>
    /// Matches items, at or below the input, whose hidden item property equals true.
    /// </summary>
    private static ModelItemCollection FindItemsInvisibleByIfcGuid(ModelItemCollection modelItems)
    {
        Search tmpIfcGuidSearch = new();

        tmpIfcGuidSearch.SearchConditions
                        .Add(SearchCondition
                            .HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden)
                            .EqualValue(VariantData.FromBoolean(true)));

        tmpIfcGuidSearch.Selection.CopyFrom(modelItems);
        tmpIfcGuidSearch.Locations = SearchLocations.DescendantsAndSelf;

        return tmpIfcGuidSearch.FindAll(Autodesk.Navisworks.Api.Application.ActiveDocument, false);
    }

    /// <summary>
    /// Parses the view's clipping JSON. A disabled setting gives an empty list. Loose planes take
    /// precedence over an oriented box, and an enabled setting with neither also gives an empty
    /// list.
    /// </summary>
    public static List<Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModelClippingPlane> ReadClippingPlanes(
        Document document)
    {
        var returnList = new List<Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModelClippingPlane>();

        var jsonClippingPlanes = JsonConvert.DeserializeObject<PointCloudSettings>(document.ActiveView.GetClippingPlanes());
        if (!jsonClippingPlanes.Enabled)
        {
            return new List<Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModelClippingPlane>();
        }

        if (jsonClippingPlanes.Planes is not null && jsonClippingPlanes.Planes.Count > 0)
        {
            return NavisworksUtils.ConvertClipPlanes(jsonClippingPlanes.Planes);
        }

        if (jsonClippingPlanes.OrientedBox != null)
        {
            return NavisworksUtils.ConvertSectionBox(jsonClippingPlanes.OrientedBox.Value);
        }

        return returnList;
    }

    /// <summary>
    /// With null or no planes, a disabled setting is written, which clears sectioning. Otherwise
    /// the planes are written as an oriented box when TryCreateOrientedBox accepts them, else as
    /// individual planes. Returns whether the view accepted the JSON.
    /// </summary>
    public static bool WriteClippingPlanes(View view,
        List<Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModelClippingPlane>? planes)
    {
        var sectionBoxModell = new PointCloudSettings();
        sectionBoxModell.Type = StringResolver.ResolveString(194186999);
        sectionBoxModell.Version = 1;
        sectionBoxModell.Enabled = true;
        if (planes is null || planes.Count <= 0)
        {
            sectionBoxModell.Enabled = false;
            return TrySetSectionBox(view, sectionBoxModell);
        }

        List<Plane> navisPlanes = new List<Plane>();


        List<Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModelClippingPlane> calbedexPlanes = new();
        foreach (Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModelClippingPlane sectionPlane in planes)
        {
            // The direction is negated after the coordinate conversion. The location is divided by
            // the document's metres-per-unit factor: if ToMetres returns 0.001, a location of 2
            // becomes 2000.
            var normal = CollectionHelper.ConvertToRHCoordinate(sectionPlane.Direction);
            normal = normal * (-1);
            var location = CollectionHelper.ConvertToRHCoordinate(sectionPlane.Location);
            double unitScale = UnitConversion2.ToMetres(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
            location = location * (1d / unitScale);

            var plane = SphereGeometry.CreateSegment(normal, location);
            navisPlanes.Add(plane);
            // Records each plane as its normal and the point normal * -Offset, which is the value
            // the oriented-box fitting works from.
            calbedexPlanes.Add(new Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModelClippingPlane()
            {
                Direction = plane.GetNormal(),
                Location = plane.GetNormal() * (-plane.Offset)
            });
        }

        if (TryCreateOrientedBox(calbedexPlanes, out var orientedBox))
        {
            sectionBoxModell.OrientedBox = orientedBox;
        }
        else
        {
            var returnList = new List<ClippingPlane>();
            foreach (var plane in navisPlanes)
            {
                ClippingPlane sectionBoxItem =
                    new ClippingPlane();
                sectionBoxItem.Normal = new List<double>() { plane.GetNormal().X, plane.GetNormal().Y, plane.GetNormal().Z };
                // Distance uses the same negated Offset as the location above.
                sectionBoxItem.Distance = -plane.Offset;
                sectionBoxItem.Version = 1;
                sectionBoxItem.Type = StringResolver.ResolveString(194186978);
                sectionBoxItem.Enabled = true;
                returnList.Add(sectionBoxItem);
            }

            sectionBoxModell.Planes = returnList;
        }

        return TrySetSectionBox(view, sectionBoxModell);
    }


    /// <summary>
    /// Null properties are omitted, so only Planes or only OrientedBox appears in the JSON.
    /// </summary>
    private static bool TrySetSectionBox(View view,
        PointCloudSettings sectionBoxModell)
    {
        Newtonsoft.Json.JsonSerializerSettings jsonSerializerSettings = new()
        {
            NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
        };
        var s = Newtonsoft.Json.JsonConvert.SerializeObject(sectionBoxModell, jsonSerializerSettings);
        return view.TrySetClippingPlanes(s);
    }

    /// <summary>
    /// Fails unless there are exactly six planes and none has all three direction components beyond
    /// 0.0001. It also fails if corners cannot be built or the fitted rotation needs more than one
    /// nonzero angle. On failure the output is left default.
    /// </summary>
    private static bool TryCreateOrientedBox(
        List<Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModelClippingPlane> planes,
        out TransformData orientedBoxModell)
    {
        orientedBoxModell = default!;
        if (planes.Exists(plane => plane.Direction.All(value => Math.Abs(value) > .0001)) ||
            planes.Count != 6)
        {
            return false;
        }

        if (!PlaneTriangulation.TryBuildCorners(planes, out var xyzPlanes))
        {
            return false;
        }

        // The box centre is the mean of the corners, and rotation is done about that point.
        var center = new Vector33(xyzPlanes.Average(v => v.X), xyzPlanes.Average(v => v.Y), xyzPlanes.Average(v => v.Z));
        Matrix4 rotation = Matrix4.Identity();
        double x = 0d;
        double y = 0d;
        double z = 0d;
        // Picks a plane that lies in a coordinate plane but is not parallel to an axis, such as
        // (0.6, 0.8, 0). If every plane is axis-aligned, none is found and the rotation stays
        // identity with zero angles.
        var xAxisPlane = planes.FirstOrDefault(plane =>
            !plane.Direction.All(value => Math.Abs(value) > .0001) &&
            !plane.Direction.Any(value => Math.Abs(Math.Abs(value) - plane.Direction.Length()) < .0001));
        if (xAxisPlane != null)
        {
            Vector33 direction = xAxisPlane.Direction;
            // Each component of this reference axis is ±1 when the component after it, taken
            // cyclically, is zero. For (0.6, 0.8, 0) this gives (0, 1, 0).
            Vector33 xAxis =
                new((Math.Abs(direction.Y) < .0001) ? ((direction.X < 0) ? (-1) : 1) : 0,
                    (Math.Abs(direction.Z) < .0001) ? ((direction.Y < 0) ? (-1) : 1) : 0,
                    ((Math.Abs(direction.X) < .0001) ? ((direction.Z < 0) ? (-1) : 1) : 0));

            var cross = Vector33.CrossProduct(direction, xAxis);
            var dot = Vector33.DotProduct(direction, xAxis);
            var num = 1.0 / (1.0 + dot);
            var matrix3D11 = (cross.Y * cross.Z * num) + cross.X;
            var matrix3D12 = (cross.Z * cross.Z * num) + dot;
            var num2 = (cross.X * cross.Z * num) - cross.Y;
            var matrix3D21 = (cross.X * cross.Y * num) + cross.Z;
            var matrix3D22 = (cross.X * cross.X * num) + dot;
            // Traced for (0.6, 0.8, 0): cross is (0, 0, 0.6) and dot is 0.8. That gives matrix3D11
            // = 0, matrix3D12 = 1, num2 = 0, matrix3D21 = 0.6 and matrix3D22 = 0.8. So x = 0, y =
            // 0 and z = atan2(0.6, 0.8) ≈ 0.6435.
            x = Math.Atan2(matrix3D11, matrix3D12);
            y = Math.Atan2(-num2, Math.Sqrt(Math.Pow(matrix3D11, 2.0) + Math.Pow(matrix3D12, 2.0)));
            z = Math.Atan2(matrix3D21, matrix3D22);
            // Only a rotation about a single axis is accepted. The example above passes because
            // only z is nonzero.
            if (new List<double>
                {
                    x, y, z
                }.Count(d => d != 0) > 1)
            {
                return false;
            }

            rotation = Matrix4.RotationX(x) * Matrix4.RotationY(y) * Matrix4.RotationZ(z);
        }

        List<Vector33> rotatedBox = new();
        // The corners are transformed about the centre, and their minimum and maximum per axis
        // become the box extents.
        Matrix4 transform = SphereGeometry.RotateVector(center, rotation);
        foreach (Vector33 corner in xyzPlanes)
        {
            rotatedBox.Add(transform.TransformPoint(corner));
        }

        orientedBoxModell = new TransformData()
        {
            Enabled = true,
            Version = 1,
            Box = new List<List<double>>()
            {
                new List<double>
                {
                    rotatedBox.Min(v => v.X),
                    rotatedBox.Min(v => v.Y),
                    rotatedBox.Min(v => v.Z),
                },
                new List<double>
                {
                    rotatedBox.Max(v => v.X),
                    rotatedBox.Max(v => v.Y),
                    rotatedBox.Max(v => v.Z),
                }
            },
            Rotation = new List<double>
            {
                ProcessCleaner.RadiansToDegrees(-x),
                ProcessCleaner.RadiansToDegrees(-y),
                ProcessCleaner.RadiansToDegrees(-z)
            },
            Type = StringResolver.ResolveString(194186898)
        };
        return true;
    }
}
