using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Comments.Models;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Navisworks.ClashDetection;

public sealed partial class ClashReportHelper
{
    /// <summary>
    /// The snapshot, selection and location are all built inside one document transaction, which is
    /// committed before the result model is filled.
    /// </summary>
    public static ClashResultModel CreateClashResultModel(ClashResultGroup clashResultGroup, Document doc, ClashTest clashTest)
    {
        var clashResultModel = new ClashResultModel();

        var clashRuleBoxModel = new BoxCommentLocationModel();
        using (var trans = doc.BeginTransaction(clashResultGroup.DisplayName))
        {
            // Get model items that are used in the clash
            var (firstResultSelectionSet, secondResultSelectionSet) = GetModelSelectionSets(clashResultGroup, clashTest);

            clashRuleBoxModel.Snapshot = ClashImage.CreateClashGroupScreenshotForPostLocationImage(firstResultSelectionSet, secondResultSelectionSet, doc, clashTest, clashResultGroup);

            // Get model items that are used in the clash
            var clashResultModelItems = NavisworksHelpers.GetClashSelection(clashResultGroup, clashTest.MergeComposites);
            LogClashResultModelItems(clashResultModelItems, clashResultGroup.Guid);
            // create a box model location for the clashresult
            PrepareBoxCommentLocationModelForClashResult(clashRuleBoxModel, clashResultGroup.Guid, clashResultModelItems, doc);
            // The commit comes after the snapshot and viewpoint capture, so any view changes made
            // while capturing belong to this named transaction.
            trans.Commit();

        }

        // add the location to the list of commentLocations
        clashResultModel.Location.Add(clashRuleBoxModel);
        // Conform the other values in the BcfCommentSchemaModel
        FillResultModel(clashResultGroup, GetResultItems(clashResultGroup.RepresentativeResult,
            clashTest.MergeComposites), clashResultModel);

        return clashResultModel;
    }

    /// <summary>
    /// This calls the LINQ Count() on the collection, which may enumerate every item just to write
    /// one log line.
    /// </summary>
    private static void LogClashResultModelItems(ModelItemCollection modelItems, Guid guid)
    {
        var modelItemCount = modelItems.Count();
        Logger.Log($"Clash Result with Guid: {guid} total model items count: {modelItemCount}", null);
    }

    private static (ModelItemCollection firstResultSelectionSet, ModelItemCollection secondResulSelctionSet)
    GetModelSelectionSets(ClashResultGroup clashResultGroup, ClashTest clashTest)
    {
        ModelItemCollection firstResultSelectionSet = default;
        ModelItemCollection secondResulSelctionSet = default;

        // first result in the group
        var oneClash = (ClashResult)clashResultGroup.Children[0];
        // second result in the group
        var TwoClash = clashResultGroup.Children.Count > 1 ? (ClashResult)clashResultGroup.Children[1] : oneClash;

        //Get the first results model selection set
        firstResultSelectionSet = NavisworksHelpers.GetClashSelection(oneClash, clashTest.MergeComposites);
        //Get the second results model selection set
        secondResulSelctionSet = NavisworksHelpers.GetClashSelection(TwoClash, clashTest.MergeComposites);
        return (firstResultSelectionSet, secondResulSelctionSet);
    }

    public static void FillTestModel(ClashTest clashTest, ClashTestModel clashTestModel)
    {
        clashTestModel.Tolerance = clashTest.Tolerance;
        // This counts top-level children, so a group counts as one here while ValidateTestSize
        // counts its members.
        clashTestModel.TotalClashes = clashTest.Children.Count;
        clashTestModel.TestType = clashTest.TestType;
        clashTestModel.TestStatus = clashTest.Status;
        if (clashTest.LastRun.HasValue)
        {
            clashTestModel.LastTimeTestRan = clashTest.LastRun.Value;
        }
        // A non-empty custom name takes priority; null or empty falls back to the display name.
        clashTestModel.TestName = !string.IsNullOrEmpty(clashTest.CustomTestName) ? clashTest.CustomTestName : clashTest.DisplayName;
    }

    public static List<BoxCommentLocationModelComponent> CreateComponents(ModelItemCollection model)
    {
        var componentList = new List<BoxCommentLocationModelComponent>();
        // Items are resolved to searchable items before filtering, so the returned components can
        // differ from the input items.
        model = BoxCommentLocator.ResolveSearchableItems(model, true);

        foreach (ModelItem item in model)
        {
            // Items with an empty instance GUID are logged but not added, so the list can be
            // shorter than the collection.
            if (item.InstanceGuid != Guid.Empty)
            {
                componentList.Add(NavisworksHelpers.CreateComponentModel(item));
            }
            else
            {
                Logger.Log("Model item without component: " + (!string.IsNullOrEmpty(item.DisplayName) ? item.DisplayName : item.ClassDisplayName) + " Has" +
                           " been added to Calbedex Clash as an empty component, this is due to it either being an object without a GUID or not being valid", null);
            }


        }

        return componentList;
    }

    public static ClashResultModel AddClashResultToModel(
        ClashResult clashResult,
        Document doc,
        ClashTest clashTest,
        ClashResultModel existingClash)
    {
        // validate objects
        if (existingClash == null)
        {
            // The GUID is assigned only on a new model; an existing model keeps its own GUID and
            // gains one more location.
            existingClash = new ClashResultModel { ClashGuid = clashResult.Guid.ToString() };
        }
        // Get model items that are used in clash
        var clashResultModelItems = GetResultItems(clashResult, clashTest.MergeComposites);
        // Get a BoxCommentLocation model relevant to navisworks clashes
        var clashResultBoxModel = CreateLocationModel(clashResult, doc, clashResultModelItems, clashTest);

        // add this step to the list of box comments
        existingClash.Location.Add(clashResultBoxModel);
        // Conform the other values in the BcfCommentSchemaModel
        FillResultModel(clashResult, clashResultModelItems, existingClash);

        return existingClash;
    }

    /// <summary>
    /// Generates the Calbedex BoxCommentLocationModel for the current clash
    /// </summary>
    /// <param name="clashResult">Clash Result to generate the box model component for</param>
    /// <param name="doc">Navisworks Document</param>
    /// <param name="clashResultModelItems">Navisworks Clash MOdel Componenst</param>
    /// <param name="clashTest">Navisworks Clash Test</param>
    /// <returns></returns>
    public static BoxCommentLocationModel CreateLocationModel(ClashResult clashResult,
        Document doc,
        ModelItemCollection clashResultModelItems,
        ClashTest clashTest)
    {
        // basic initalization of objects
        var boxCommentLocationModel = new BoxCommentLocationModel();

        // Creates an image/snapshot of the 3D environmetn an 
        boxCommentLocationModel.Snapshot = ClashImage.CreateClashScreenshotForPostLocationImage(clashResultModelItems, doc, clashTest, clashResult);

        PrepareBoxCommentLocationModelForClashResult(boxCommentLocationModel, clashResult.Guid, clashResultModelItems, doc);

        return boxCommentLocationModel;
    }

    private static void PrepareBoxCommentLocationModelForClashResult(BoxCommentLocationModel boxCommentLocationModel,
        Guid clashResultGuid,
        ModelItemCollection clashResultModelItems,
        Document doc)
    {
        // The location takes the clash GUID, so one clash's locations can be matched back to it.
        boxCommentLocationModel.Guid = clashResultGuid.ToString();
        // Get peelingElements to Fill in Component information, position and block out elements
        boxCommentLocationModel.PeelingElements = CreateComponents(clashResultModelItems);
        // hide the Model Items by default
        boxCommentLocationModel.ElementsDefaultHidden = true;
        // create a view point and assign it to the current model
        ViewpointHelper.ApplyViewpoint(boxCommentLocationModel, doc.ActiveView.CreateViewpointCopy());
        // Up and direction vectors are only converted; unlike the position, they are not scaled,
        // since they are directions.
        boxCommentLocationModel.UpVector = ViewpointHelper.ToVector32(boxCommentLocationModel.UpVector).ToModelVector();
        boxCommentLocationModel.Direction = ViewpointHelper.ToVector32(boxCommentLocationModel.Direction).ToModelVector();

        // Only the position is multiplied by the document unit scale before conversion.
        boxCommentLocationModel.ViewPoint =
            ViewpointHelper.ToVector32(ViewpointHelper.ScaleViewpoint(boxCommentLocationModel.ViewPoint, UnitConverter.GetUnitScale(doc.Units)));
    }
}
