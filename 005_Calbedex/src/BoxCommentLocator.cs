using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments.Models;
using Newtonsoft.Json;
using Application = Autodesk.Navisworks.Api.Application;

public sealed class BoxCommentLocator
{
    // Returns all items matching the search conditions
    public static ModelItemCollection FindMatchingItems(Document document, SearchConditionCollection searchConditions)
    {
        // The given conditions are added as one group, and the search runs from every root with
        // pruning off, so matches below a matching item are kept too.
        var search = new Search();
        SearchConditionCollection selectConditions = search.SearchConditions;
        SearchConditionCollection conditions = searchConditions;
        selectConditions.AddGroup(conditions);
        search.Selection.SelectAll();
        search.Locations = SearchLocations.DescendantsAndSelf;
        search.PruneBelowMatch = false;
        Document doc = document;
        ModelItemCollection hidden = search.FindAll(doc, false);
        return hidden;
    }

    // Returns model items for peeling
    public static (List<ModelItem> modelItems, List<ModelItem> deepModelItems) SplitItemsByComments(
        Document document, List<BoxCommentLocationModelComponent> components, List<BoxCommentLocationModelComponent> deepComponents,
        ref Progress progress)
    { // Get model IfcGuid's[string] from peeling components
        List<ModelItem> matchingModelItems = new List<ModelItem>();
        List<ModelItem> matchingModelItemsDeep = new List<ModelItem>();
        if (components.Count == 0 && deepComponents.Count == 0) // Return if lists are empty
            return (matchingModelItems, matchingModelItemsDeep);

        // Hash sets make each lookup constant time; duplicate guids in the components collapse,
        // but one guid can still match several model items.
        var itemGuids = new HashSet<string>(components.Select(x => x.IfcGuid));
        var itemGuidsDeep = new HashSet<string>(deepComponents.Select(x => x.IfcGuid));

        // Get all model items in the model (not search)
        var allModelItems = ResolveSearchableItems(document.Models.CreateCollectionFromRootItems(), false);
        var totalItemsCount = allModelItems.Count;

        int index = 0;
        // Loop through all model items in the model
        foreach (var modelItem in allModelItems)
        {
            // Cancel is checked and progress reported only every 1000 items; a cancel returns two
            // empty lists, not partial results.
            if (index % 1000 == 0) // Do progress updates every 1000 items (to improve performance)
            {
                if (progress.IsCanceled)
                    return (new List<ModelItem>(), new List<ModelItem>());

                // The whole model is walked, so the fraction runs from 0 toward 1; totalItemsCount
                // is above zero here because the loop only runs when items exist.
                progress.Update((double)index / (double)totalItemsCount);
            }

            // The property guid is preferred; the compressed instance guid is used only when the
            // property is missing, so both forms must match the stored IfcGuid strings.
            var itemGuid = modelItem.PropertyCategories.FindPropertyByName(ResourceStringCache.GetString(-1250904097), ResourceStringCache.GetString(-1250904091))?.Value.ToDisplayString();
            if (itemGuid != null) // Item guid found as property
            {
                // Contains model item
                if (itemGuids.Contains(itemGuid))
                    matchingModelItems.Add(modelItem);

                // Contains deep model item
                if (itemGuidsDeep.Contains(itemGuid))
                    matchingModelItemsDeep.Add(modelItem);
            }
            else // Item guid not found as property
            {
                // Use the compressed instance guid of the model item
                var modelItemGuid = GuidCodec.FormatCompressedGuid(modelItem.InstanceGuid);

                if (itemGuids.Contains(modelItemGuid)) // Contains model item
                    matchingModelItems.Add(modelItem);

                if (itemGuidsDeep.Contains(modelItemGuid)) // Contains deep model item
                    matchingModelItemsDeep.Add(modelItem);
            }

            // Update index
            index++;
        }

        // Done
        progress.Update(1.0);

        return (matchingModelItems, matchingModelItemsDeep);
    }


    // Returns list of comments components from selected model items in the model (document)
    public static List<BoxCommentLocationModelComponent> GetCommentLocations(
        Document document, Utilities.SizeLimitChecker sizeLimitChecker)
    {
        ModelItemCollection selectedModelItems = ResolveSearchableItems(document.CurrentSelection.SelectedItems, true);
        // When the size checker reports the selection as too deep, an empty list is returned
        // instead of a partial one.
        if (sizeLimitChecker.SetDepth(selectedModelItems.Count))
            return new List<BoxCommentLocationModelComponent>(); // Return empty list

        return 
            selectedModelItems
                .Where(modelItem => !modelItem.IsHidden)
                .Select(NavisworksHelpers.CreateComponentModel) // Map model items 
                .ToList(); // to CommentsAppCommentLocation
    }

    // Get model items that is hidden by default
    private static ModelItemCollection GetDefaultHiddenItems(ModelItemCollection items)
    {
        var search = new Search();

        search.SearchConditions.Add(
            SearchCondition
            .HasPropertyByName(PropertyCategoryNames.Item, DataPropertyNames.ItemHidden)
            .EqualValue(VariantData.FromBoolean(true))
        );

        search.Selection.CopyFrom(items);
        search.Locations = SearchLocations.DescendantsAndSelf;

        return search.FindAll(Application.ActiveDocument, false);
    }

    // Update result Element(s) isPeeling and defaultHidden depending on default hidden property
    public static void CollectPeelingElements(Document document, 
        ref BoxCommentLocationModel boxCommentLocationModel, Utilities.SizeLimitChecker sizeLimitChecker)
    {
        // Get peeling components indexed
        IDictionary<bool, List<BoxCommentLocationModelComponent>> peelingComponents = default;

        // Create time measurements
        Stopwatch myAppTimer = new Stopwatch();
        // Any failure, including an access violation from the native API, falls through to an
        // empty peeling list with ElementsDefaultHidden false.
        try
        {
            // Convert peeling model items to dictionary
            var peelingComponentsDictionary =
                new Dictionary<bool, List<BoxCommentLocationModelComponent>>(2)
                {
                    [true] = new List<BoxCommentLocationModelComponent>(),
                    [false] = new List<BoxCommentLocationModelComponent>()
                };
            peelingComponents = peelingComponentsDictionary;

            // Timer start
            myAppTimer.Start();

            // Update peelingModelComponentsDictionary
            UpdatePeelingModelComponentsDictionary(peelingComponents, document, sizeLimitChecker);

            // Timer stop
            myAppTimer.Stop();
            Logger.dss(
                $"Found peeling model items, Count: {peelingComponents.Values.Sum(x => x.Count)}, Time: {myAppTimer.Elapsed.TotalMilliseconds} ms", null);

            // Find and set max count for peeling with isDefaultHidden true and false
            var totalModelComponents =
                peelingComponents.OrderByDescending(x => x.Value.Count).First();
            // The larger of the two lists is kept; ElementsDefaultHidden is the inverse of the
            // list's key.
            boxCommentLocationModel.PeelingElements = totalModelComponents.Value.ToList();
            boxCommentLocationModel.ElementsDefaultHidden = !totalModelComponents.Key;

            return;
        }
        catch (AccessViolationException ave)
        {
            Logger.dsw("(Catched) Access violation exception, continues, defaultHidden = false", ave);
        }
        catch (Exception ex)
        {
            Logger.dsw("(Catched) Exception, continues, defaultHidden = false", ex);
        }

        // Update with default values
        boxCommentLocationModel.PeelingElements =
            new List<BoxCommentLocationModelComponent>(0);
        boxCommentLocationModel.ElementsDefaultHidden = false;
    }

    // Update peelingModelComponentsDictionary
    private static void UpdatePeelingModelComponentsDictionary(
        IDictionary<bool, List<BoxCommentLocationModelComponent>> peelingModelComponentsDictionary,
        Document document, Utilities.SizeLimitChecker sizeLimitChecker)
    {
        // Get default hidden model items
        ModelItemCollection allComponents = GetDefaultHiddenItems(document.Models.CreateCollectionFromRootItems());
        ModelItemCollection hiddenComponents = ResolveSearchableItems(allComponents, true);
        ModelItemCollection visibleComponents = default;

        // Invert
        allComponents.Invert(document);
        visibleComponents = ResolveSearchableItems(allComponents, true);

        var modelItems = (hiddenComponents, visibleComponents);
        // When the size checker rejects the counts, both lists stay empty and the caller keeps the
        // empty result.
        if (sizeLimitChecker.SetWidthAndHeight(modelItems.hiddenComponents.Count, modelItems.visibleComponents.Count))
            return; // Return with default dictionary

        // Select model items 
        if (hiddenComponents.Count < visibleComponents.Count)
        { // Update defaultHidden = true
            peelingModelComponentsDictionary[true].AddRange(
                hiddenComponents.Select(NavisworksHelpers.CreateComponentModel).ToList());
            return; // Return: defaultHidden = true
        }

        // Update defaultHidden = false
        peelingModelComponentsDictionary[false].AddRange(
            visibleComponents.Select(NavisworksHelpers.CreateComponentModel).ToList());
    }

    // Get model items that have an item guid
    public static ModelItemCollection ResolveSearchableItems(ModelItemCollection items, bool filterFirstLevel)
    {
        // Get all model items from all items param
        var searchItems = new Search();
        searchItems.SearchConditions.Add(SearchCondition.HasPropertyByName(
            PropertyCategoryNames.Item, DataPropertyNames.ItemGuid));

        // Set selection and pruneBelowMatch = false
        searchItems.Selection.CopyFrom(items);
        searchItems.Locations = SearchLocations.DescendantsAndSelf;
        searchItems.PruneBelowMatch = false;
        var allItems =
            searchItems.FindAll(Application.ActiveDocument, false);

        // Get children model items
        var filteredItems = items.Where(modelItem => !allItems.Contains(modelItem));
        // Items that lack an item guid are swapped for their parent only when filterFirstLevel is
        // set; otherwise only the guid-bearing descendants are returned.
        if (filteredItems.Count() == 0 || filterFirstLevel == false)
            return allItems;

        return GetModelItems(filteredItems, allItems);
    }

    // Get model items
    private static ModelItemCollection GetModelItems(IEnumerable<ModelItem> enumerableItems, ModelItemCollection items)
    {
        foreach (var enumerableItemsItem in enumerableItems)
        {
            ModelItem firstLevel = enumerableItemsItem.Parent;
            // Parents with no instance guid, or top level items with no parent, are skipped.
            if (firstLevel == null || firstLevel.InstanceGuid == Guid.Empty) continue;
            // The parents are added to the collection that was passed in, so the search result
            // itself is changed and returned.
            items.Add(firstLevel);
        }

        return items;
    }

    // Gets clipping planes from current active view and returns a list of clipping plane results
    // ReSharper disable once InconsistentNaming
    public static List<BoxCommentLocationModelClippingPlane> GetClippingPlanes(Document document)
    {
        List<BoxCommentLocationModelClippingPlane> emptyModelClippingPlanes =
            new List<BoxCommentLocationModelClippingPlane>();
        ClipVolume navisworksClippingPlanes =
            JsonConvert.DeserializeObject<ClipVolume>(document.ActiveView.GetClippingPlanes());
        // A disabled clip volume yields an empty list even if it still holds planes or a box.
        if (navisworksClippingPlanes.Enabled == false)
            return new List<BoxCommentLocationModelClippingPlane>(); // Return empty list
        // Planes take priority over a box; the box is read only when there are no planes.
        if (navisworksClippingPlanes.Planes != null && navisworksClippingPlanes.Planes.Count > 0)
            return NavisworksHelpers.ConvertSectionPlanes(navisworksClippingPlanes.Planes);
        if (navisworksClippingPlanes.OrientedBox != null)
            return NavisworksHelpers.ConvertSectionBox(navisworksClippingPlanes.OrientedBox.Value);

        return emptyModelClippingPlanes;
    }

    // Sets clipping planes to the view
    public static bool SetClippingPlanes(
        View view, List<BoxCommentLocationModelClippingPlane> clippingPlanes)
    {

        ClipVolume navisworksClippingPlanes = new ClipVolume()
        {
            Type = "COMMENTS_APP_CLIPPING_PLANE",
            Version = 1,
            Enabled = true
        };

        // A null or empty list still writes a clip volume, with Enabled off, so any clipping
        // already on the view is cleared.
        if (clippingPlanes == null || clippingPlanes.Count <= 0)
        {
            navisworksClippingPlanes.Enabled = false;
            return SetClippingPlanesToView(view, navisworksClippingPlanes);
        }

        List<Plane> vectorList = new List<Plane>();
        List<BoxCommentLocationModelClippingPlane> backupPlanes = new List<BoxCommentLocationModelClippingPlane>();

        // Align planes if axis aligned
        foreach (var plane in clippingPlanes)
        {
            Vector32 direction = ViewpointHelper.gkm(plane.Direction);
            // The stored direction points the other way from the view's plane normal, so it is
            // flipped before conversion and the plane is rebuilt from it.
            direction *= -1d; // Reversed direction in CA
            Vector32 position = ViewpointHelper.gkm(plane.Location);
            double unitScaleFactor = UnitConverter.ftz(Application.ActiveDocument.Units);
            // Locations are divided by the document unit factor, so a factor of 0.3048 turns a
            // stored value of 1 into about 3.28 in view units.
            position *= 1d / unitScaleFactor;

            var vector = FloatCompare.rlp(direction, position);
            vectorList.Add(vector);

            // These planes are rebuilt from normal and distance (location = normal * -distance) so
            // the box test sees the same planes that are written to the view.
            backupPlanes.Add(new BoxCommentLocationModelClippingPlane
            {
                Direction = vector.GetNormal(),
                Location = (vector.GetNormal() * -vector.Distance)
            });
        }

        // A box is only used when the six planes form an axis aligned set; otherwise every plane
        // is written to the view one by one.
        var isAxisAligned = IsAxisAligned(backupPlanes, out var orientedBox);

        if (!isAxisAligned) // Parse using normal method
        {
            List<PlaneData> nPlanes = new List<PlaneData>();

            foreach (var vector in vectorList)
            {
                nPlanes.Add(new PlaneData
                {
                    Normal = new List<double>() { vector.GetNormal().X, vector.GetNormal().Y, vector.GetNormal().Z },
                    Distance = -vector.Distance,
                    Version = 1,
                    Type = "COMMENTS_APP_CLIPPING_PLANE",
                    Enabled = true
                });
            }
            navisworksClippingPlanes.Planes = nPlanes;
            return SetClippingPlanesToView(view, navisworksClippingPlanes);
        }

        navisworksClippingPlanes.OrientedBox = orientedBox;
        return SetClippingPlanesToView(view, navisworksClippingPlanes);
    }

    // Sets clipping planes to active view
    private static bool SetClippingPlanesToView(View view, ClipVolume clippingPlanes)
    {
        JsonSerializerSettings serializerSettings = new JsonSerializerSettings
            { NullValueHandling = NullValueHandling.Ignore };
        // Null members are left out of the JSON, so a plane set carries no box entry and a box
        // carries no plane list.
        string orientedBox = JsonConvert.SerializeObject(clippingPlanes, serializerSettings);
        return view.TrySetClippingPlanes(orientedBox);
    }

    // If valid axis aligned planes, set value of returned orientedBox paramerter
    private static bool IsAxisAligned(List<BoxCommentLocationModelClippingPlane> inClippingPlanes,
        out OrientedBoxData orientedBox)
    {
        orientedBox = new OrientedBoxData();

        // Check for planes with an oblique direction
        var notAxisAligned = inClippingPlanes.Exists(x =>
            x.Direction.iif(d => Math.Abs(d) > 0.0001));

        // Check for 6 planes and get centroidal
        if (notAxisAligned || inClippingPlanes.Count != 6 ||
            !PlanePointsSolver.msn(inClippingPlanes, out var centroid))
            return false;

        // Get average center based on the 6 axis aligned planes
        var averageCenter = new Vector32(
            centroid.Average(x => x.X),
            centroid.Average(x => x.Y),
            centroid.Average(x => x.Z)
        );

        Matrix42 rotationMatrix = Matrix42.dzc();
        double rotX = 0, rotY = 0, rotZ = 0;

        // Find a plane that is not aligned to an axis and set rotation
        var nonUniformXPlane = inClippingPlanes.FirstOrDefault(x =>
            !x.Direction.iif(d => Math.Abs(d) > 0.0001) &&
            !x.Direction.iie(d => Math.Abs(Math.Abs(d) - x.Direction.ihy()) < 0.0001));

        if (nonUniformXPlane != null)
        {
            var normal = nonUniformXPlane.Direction;
            var refVec = new Vector32(
                Math.Abs(normal.Y) < 0.0001 ? normal.X < 0 ? -1 : 1 : 0,
                Math.Abs(normal.Z) < 0.0001 ? normal.Y < 0 ? -1 : 1 : 0,
                Math.Abs(normal.X) < 0.0001 ? normal.Z < 0 ? -1 : 1 : 0);
            Vector32 normalizedVector = Vector32.iic(normal, refVec);
            var lenght = Vector32.iib(normal, refVec);

            double coefficient = 1 / (1 + lenght);

            // Create matrix
            var n11 = normalizedVector.Y * normalizedVector.Z * coefficient +
                      normalizedVector.X;
            var n21 = normalizedVector.X * normalizedVector.Z * coefficient -
                      normalizedVector.Y;
            var n12 = normalizedVector.X * normalizedVector.Y * coefficient +
                      normalizedVector.Z;
            var n22 = normalizedVector.Z * normalizedVector.Z * coefficient +
                      lenght;
            var n33 = normalizedVector.X * normalizedVector.X * coefficient +
                      lenght;


            // Calculate angles
            rotX = Math.Atan2(n11, n22);
            rotY = Math.Atan2(-n21, Math.Sqrt(Math.Pow(n11, 2) + Math.Pow(n22, 2)));
            rotZ = Math.Atan2(n12, n33);

            // If more than one rotation angle is non zero, the planes are not treated as a box and
            // plain planes are written instead.
            if (
                new List<double> { rotX, rotY, rotZ }
                    .Count(n => Math.Abs(n) != 0) >
                1) // No not axis aligned if more than one angle containt value
                return false;

            rotationMatrix = Matrix42.dzl(rotX) * Matrix42.dzm(rotY) * Matrix42.dzn(rotZ);
        }

        // Transform the centroid points into the box orientation
        List<Vector32> rotatedPoints = new List<Vector32>();
        // Points are moved into the box's own frame around the averaged center, so the min and max
        // below give the box extents in that frame.
        Matrix42 transform = FloatCompare.rlr(averageCenter, rotationMatrix);
        foreach (var point in centroid)
        {
            rotatedPoints.Add(transform.dzr(point));
        }

        orientedBox.Enabled = true;
        orientedBox.Version = 1;
        orientedBox.Box = new List<List<double>>()
        {
            new List<double> {rotatedPoints.Min(p => p.X), rotatedPoints.Min(p => p.Y), rotatedPoints.Min(p => p.Z)}, // Min
            new List<double> {rotatedPoints.Max(p => p.X), rotatedPoints.Max(p => p.Y), rotatedPoints.Max(p => p.Z)}, // Max
        };
        // The angles are stored negated, in degrees, to undo the rotation that moved the points
        // into box space.
        orientedBox.Rotation = new List<double> { Utilities.ToDegrees(-rotX), Utilities.ToDegrees(-rotY), Utilities.ToDegrees(-rotZ) }; // Negative angles
        orientedBox.Type = "COMMENTS_APP_CLIPPING_PLANE";
        return true;
    }
}
