using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using System.Globalization;
using Calbedex.Plugins.Navisworks.ClashDetection;
using Calbedex.Plugins.Core.Comments.Models;

/// <summary>
/// Static helpers for exporting clashes: collecting clash items, building result and location models, and writing descriptions.
/// </summary>
public sealed class ClashUtilities
{
    /// <summary>
    /// Tests with this many results or more need the user's confirmation before the export
    /// continues.
    /// </summary>
    private const int LargeResultWarningCount = 1000;
    private const int ResultCountWarningMegabytes = 1;
    /// <summary>
    /// The hard limit depends on the operating system: 4000 results on a 64-bit system and 1000
    /// otherwise. Tests at or above it are refused without a prompt.
    /// </summary>
    private static readonly int MaximumResultCount = Environment.Is64BitOperatingSystem ? 4000 : 1000;

    /// <summary>
    /// Returns the model items involved in a clash result, or an empty collection when the result has been disposed.
    /// </summary>
    public static ModelItemCollection GetClashItems(ClashResult selectedResult, bool mergeComposites)
    {
        ModelItemCollection result = null;

        if (!selectedResult.IsDisposed)
        {
            // Get Result
            result = NavisworksUtils.GetClashItems(selectedResult, mergeComposites);

            // Keeps only the items that have a guid, so later placement and description steps work
            // on the same filtered set.
            result = BoxCommentLocator.CollectItemsWithGuid(result, true);
        }
        else
        {
            // Clash is not valid
            result = new ModelItemCollection();
            // A disposed result yields an empty collection instead of throwing, so callers build a
            // location without peeling elements.
            Logger.LogFatal("CLASH is not in the clash result group, has been deleted you cannot use the clash.", null);
        }
        return result;
    }

    /// <summary>
    /// Aborts the export when the test has too many results for the environment, and asks the user to confirm when it is large.
    /// </summary>
    /// <remarks>
    /// Thrown as long as the user selects Cancel when a warning is shown.
    /// </remarks>
    public static void ValidateClashCount(ClashTest clashTest)
    {
        var resultCount = CountClashResults(clashTest);
        // The limit is checked first, so a test that exceeds it is refused without the user ever
        // seeing the confirmation dialog.
        if (resultCount >= MaximumResultCount)
        {
            Logger.ShowNotification(Logger.LogFatal($"Cancel the export of clash test. The test amount of resulsts is over {MaximumResultCount}", null));
            throw new OperationCanceledException($"Clash test '{resultCount}' results in '{clashTest.DisplayName}' exceeds the maximum number of results, {MaximumResultCount}.");
        }
        // check if we want to show a warning about that it can take a long time before we export the clashes
        if (resultCount < LargeResultWarningCount) return;

        // Only an explicit Cancel aborts the export. A null dialog result becomes the default
        // value and lets the export continue.
        if (Dispatcher2.ShowMessage(Messages.CreateWithIntValue(resultCount).GetText(), Messages.Message194146842.GetText(), MessageButtons.OKCancel, MessageIcon.Exclamation).GetValueOrDefault() == DialogResult.Cancel)
           throw new OperationCanceledException("User aborted creation of clash '" + clashTest.DisplayName);
    }

    static int CountClashResults(ClashTest test)
    {
        ClashResultGroup group = null;
        int result = 0;
        // A group counts as all of its children and a loose result counts as one. For example, two
        // groups of 3 plus one single result count as 7.
        foreach (SavedItem item in test.Children)
        {
            group = item as ClashResultGroup;
            if (group != null)
                result += group.Children.Count;
            else
                result += 1;
        }
        return result;
    }

    /// <summary>
    /// Builds a clash result model for a clash group: captures a screenshot of the first two results, fills the location from the group's items and the result fields from the group.
    /// </summary>
    public static ClashResultModel CreateClashResultModel(ClashResultGroup item, Document doc, ClashTest clashTest)
    {
        ClashResultModel clashResultModel = new ClashResultModel();
        BoxCommentLocationModel locModel = new BoxCommentLocationModel();

        // The screenshot and the viewpoint capture change the document inside this transaction,
        // and committing it keeps them in one undoable step.
        using (Transaction transaction = doc.BeginTransaction(item.DisplayName))
        {
            (var modelItems1, var modelItems2) = GetMostRelevantItems(item, clashTest);

            // Create Screenshot of clash
            locModel.Snapshot = ClashImage.CreateClashScreenshotForPostLocationImage(new ModelItemCollection { modelItems1.FirstOrDefault(), modelItems2.FirstOrDefault() }, doc, clashTest,
                item);

            // The location uses the items of the whole group, while the description below uses
            // only the representative result's items.
            var selectedItems = NavisworksUtils.GetClashItems(item, clashTest.MergeComposites);
            LogModelItems(selectedItems, item.Guid);

            PopulateLocation(locModel, item.Guid, selectedItems, doc);

            transaction.Commit();
        }

        clashResultModel.Location.Add(locModel);


        FillClashResultModel(item,
            GetClashItems(item.RepresentativeResult, clashTest.MergeComposites), clashResultModel);

        return clashResultModel;
    }

    private static void LogModelItems(ModelItemCollection modelItems, Guid clashGuid)
    {
        var count = modelItems.Count();
        Logger.LogFatal($"Snapshot ModelItems for {clashGuid} created, {count} items.", null);
    }

    /// <summary>
    /// Returns the model items of the first and the second result in a clash group.
    /// </summary>
    private static (ModelItemCollection Items1, ModelItemCollection Items2) GetMostRelevantItems(
        ClashResultGroup group, ClashTest details)
    {
        // A group with a single result uses that result for both sides.
        var result1 = (ClashResult)group.Children[0];
        var result2 = group.Children.Count > 1 ? (ClashResult)group.Children[1] : result1;

        var items1 = NavisworksUtils.GetClashItems(result1, details.MergeComposites);
        var items2 = NavisworksUtils.GetClashItems(result2, details.MergeComposites);
        return (items1, items2);
    }

    /// <summary>
    /// Copies tolerance, result count, type, status, last run time and name of a clash test into a test model.
    /// </summary>
    public static void FillClashTestModel(ClashTest clashTest, ClashTestModel testModel)
    {
        testModel.Tolerance = clashTest.Tolerance;
        // This counts direct children, so a group counts as one here, unlike the per-result total
        // in CountClashResults.
        testModel.TotalClashes = clashTest.Children.Count;
        testModel.TestType = (Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestType)clashTest.TestType;
        testModel.TestStatus = (Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestStatus)clashTest.Status;
        // The null check comes too late to matter, because clashTest has already been dereferenced
        // above.
        if (clashTest != null && clashTest.LastRun.HasValue)
        {
            testModel.LastTimeTestRan = clashTest.LastRun.Value;
        }
        // A non-empty custom test name takes precedence over the display name.
        testModel.TestName = !string.IsNullOrEmpty(clashTest.CustomTestName) ? clashTest.CustomTestName : clashTest.DisplayName;
    }

    /// <summary>
    /// Replaces each invalid file-name character with an underscore.
    /// </summary>
    public static string SanitizeFileName(string text)
    {
        // Each invalid character is replaced in turn. For example, "a:b?c" becomes "a_b_c".
        return Path.GetInvalidFileNameChars().Aggregate(text, (current, invalidFileChar) => current.Replace(invalidFileChar.ToString(), "_"));
    }

    /// <summary>
    /// Populates basic description, location, creation, status, assignment and approval fields from a clash result.
    /// </summary>
    public static void FillClashResultModel(IClashResult clash, ModelItemCollection selectedModelItems, ClashResultModel clashData)
    {
        clashData.ClashName = clash.DisplayName;
        clashData.Description = ClashUtilities.BuildClashDescription(clash, selectedModelItems);
        clashData.LocationName = "Clash";
        clashData.CreationAuthor = clash.SimulationName;
        if (clash.CreatedTime != null)
        {
            clashData.CreationDate = clash.CreatedTime.Value;
        }
        clashData.ClashStatus = (Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultStatus)clash.Status;
        // Both AssignedTo and ApprovedBy are dereferenced, so a clash without them throws here.
        clashData.AssingedTo =(clash.AssignedTo.DisplayName);

        clashData.ApprovedBy =(clash.ApprovedBy.DisplayName);
    }

    /// <summary>
    /// Collects a placement component for each instanced item, logging items without an instance guid.
    /// </summary>
    public static List<BoxCommentLocationModelComponent> ToBoxComponents(ModelItemCollection items)
    {
        var peelingElements = new List<BoxCommentLocationModelComponent>();

        // The collection is filtered by guid again here, so callers can pass unfiltered items.
        items = BoxCommentLocator.CollectItemsWithGuid(items, true);
        foreach (ModelItem modelItem in items)
        {
            // Items with an empty instance guid are logged and skipped, so the result can be
            // shorter than the input.
            if (modelItem.InstanceGuid != Guid.Empty)
            {
                peelingElements.Add(NavisworksUtils.CreateComponent(modelItem));
            }
            else
            {
                // the model item had no valid instance id, so it is not added to the peel component list
                Logger.LogFatal("Didn't get the GUID from a result object in the ClashCommandUtilities!  " + (!string.IsNullOrEmpty(modelItem.DisplayName)? modelItem.DisplayName: modelItem.ClassDisplayName) + StringResolver.ResolveString(194183646), null);
            }
        }
        return peelingElements;
    }

    /// <summary>
    /// Adds the location of a single clash result to a result model, creating the model when none is given, and fills its result fields.
    /// </summary>
    public static ClashResultModel AddClashResultLocation(ClashResult savedResult, Document doc, ClashTest clashTest, ClashResultModel clashResultModel)
    {
        // A new model takes its guid from this result. A model that is passed in keeps its guid
        // and gains another location.
        if (clashResultModel == null)
        {
            clashResultModel = new ClashResultModel();
            clashResultModel.ClashGuid = savedResult.Guid.ToString();
        }

        var selectedModelItems = GetClashItems(savedResult, clashTest.MergeComposites);
        var locModel = CreateBoxLocation(savedResult, doc, selectedModelItems, clashTest);
        clashResultModel.Location.Add(locModel);
        FillClashResultModel(savedResult, selectedModelItems, clashResultModel);
        return clashResultModel;
    }

    /// <summary>
    /// Creates a location model for a clash result with a screenshot, the elements to peel apart and the current viewpoint.
    /// </summary>
    public static BoxCommentLocationModel CreateBoxLocation(ClashResult savedResult, Document doc, ModelItemCollection selectedModelItems, ClashTest clashSetting)
    {
        // Create Screenshot of clash
        var locModel = new BoxCommentLocationModel { Snapshot = ClashImage.CreateClashScreenshotForPostLocationImage(selectedModelItems, doc, clashSetting, savedResult) };

        PopulateLocation(locModel, savedResult.Guid, selectedModelItems, doc);
        return locModel;
    }

    private static void PopulateLocation(BoxCommentLocationModel locModel, Guid clashGuid,
        ModelItemCollection selectedModelItems, Document doc)
    {
        locModel.Guid = clashGuid.ToString(); // Guid of clash
        locModel.PeelingElements = ClashUtilities.ToBoxComponents(selectedModelItems); // list of model items and their transformation matrix
        locModel.ElementsDefaultHidden = true; // elements are hidden by default in the 3D analysis view
        // The viewpoint is copied before its vectors are converted below, because the conversion
        // reads the copied values.
        CollectionHelper.ApplyViewpoint(locModel, doc.ActiveView.CreateViewpointCopy());

        // Convert vectors
        locModel.UpVector = CollectionHelper.ConvertToLHCoordinate(locModel.UpVector);
        locModel.Direction = CollectionHelper.ConvertToLHCoordinate(locModel.Direction);

        // The viewpoint position is scaled from document units to metres.
        locModel.ViewPoint = CollectionHelper.ConvertToLHCoordinate(CollectionHelper.Scale(locModel.ViewPoint, UnitConversion2.ToMetres(doc.Units)));
    }

    /// <summary>
    /// Formats a 3D vector's components each rounded to the given decimal count, separated by comma-space.
    /// </summary>
    public static string FormatVector(Vector3D vector, int decimalCount)
    {
        // Uses the current culture, so the decimal separator can be a comma and clash with the ",
        // " separator between components.
        return Math.Round(vector.X, decimalCount).ToString(CultureInfo.CurrentCulture) + ", " + Math.Round(vector.Y, decimalCount).ToString(CultureInfo.CurrentCulture) + ", " + Math.Round(vector.Z, decimalCount).ToString(CultureInfo.CurrentCulture);
    }

    /// <summary>
    /// Builds the description text of a clash: its own description, distance and position in metres, and the name, type and base info of each involved object.
    /// </summary>
    public static string BuildClashDescription(IClashResult savedResult, ModelItemCollection selectedModelItems)
    {
        // Distance and position are shown in metres. For example, a distance of 250 in millimetre
        // units becomes 0.25 m.
        double conversionFactor = UnitConversion2.ToMetres(Autodesk.Navisworks.Api.Application.ActiveDocument.Units);
        var resultDescription = "Clash description:\n" + savedResult.Description;

        // The distance and position are appended straight after the description text without a
        // separator.
        resultDescription += $"Original distance {Math.Round(savedResult.Distance * conversionFactor, 4)} m, position of clash (x,y,z) {ClashUtilities.FormatVector(savedResult.Center.ToVector3D().Multiply(conversionFactor), 4)}" + Environment.NewLine;
        var exporter = new NavisworksSceneExporter();
        foreach (ModelItem modelItem in selectedModelItems)
        {
            var node = exporter.BuildNode(modelItem);
            resultDescription += StringResolver.ResolveString(194183506) + Environment.NewLine;
            resultDescription += "Object name: " + modelItem.DisplayName
                + "\nTextual type: " + (!string.IsNullOrEmpty(node.ClassName) ? node.ClassName : modelItem.ClassDisplayName)
                + "\nVisual Clash Detective ID: " + node.Properties.Where(p => p.Name.Equals("BaseInfo"))
                    .Select(p => p.Value)
                    .FirstOrDefault()
                + StringResolver.ResolveString(194135235) + Environment.NewLine;
        }

        return resultDescription;
    }

    /// <summary>
    /// Undoes changes until the next undo entry contains the marker, there is nothing left to undo or an undo fails.
    /// </summary>
    public static void UndoUntilMarker(Document doc, string marker)
    {
        try
        {
            bool undone = false;
            // Stops before undoing the entry that contains the marker, so the marked step itself
            // stays applied.
            while (doc.NextUndo != null && !doc.NextUndo.Contains(marker))
            {
                undone = doc.TryUndo();
                if (!undone)
                    break;
            }
        }
        catch (Exception exception)
        {
            // An undo failure is logged and swallowed, so the caller keeps going with a partly
            // undone document.
            Logger.LogFatal(StringResolver.ResolveString(194183484), exception);
        }
    }
}
