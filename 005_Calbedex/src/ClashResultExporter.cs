/*
 * Turns the half-open range [startIndex, endIndex) of one clash test's children into
 * ClashResultModel objects, with one per clash result and one per non-empty result group.
 * CollectClashResults records an undo marker first and logs how many results and groups the range
 * holds. It then converts each item through ClashUtilities and sets perspective projection where a
 * location carries camera data. It ends by passing the stored marker to UndoUntilMarker.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public sealed class ClashResultExporter
{
    private string undoMark;

    public List<Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel> CollectClashResults
    (string testGuid, Autodesk.Navisworks.Api.Document document, Autodesk.Navisworks.Api.Clash.DocumentClash documentClash, int startIndex, int endIndex)
    {
        Guid markGuid = default;
        // Reuses the document's NextUndo value as the marker; only when that is null is a fresh
        // GUID string used instead.
        string mark = document.NextUndo;
        if ((mark == null))
        {
            Guid newGuid = Guid.NewGuid();
            markGuid = newGuid;
            mark = markGuid.ToString();
        }

        undoMark = mark;
        // Capacity is the range size, so 10 to 25 reserves 15 slots; an endIndex below startIndex
        // makes the List constructor throw.
        List<Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel> results = new List<Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel>(endIndex - startIndex);
        // If no test matches the GUID string, clashTest stays null, so every item in the loop is
        // null and is only logged.
        Autodesk.Navisworks.Api.Clash.ClashTest clashTest = ClashTestExtensions.GetClashTests(documentClash.TestsData).SingleOrDefault(test => test.Guid.ToString().Equals(testGuid));
        if (document.State.IsDisposed) Logger.LogError(ResourceStringCache.GetString(-1250903522), null);
        LogResultCounts(clashTest, startIndex, endIndex);

        for (var index = startIndex; index < endIndex; index++)
        {
            Autodesk.Navisworks.Api.SavedItem item = clashTest?.Children[index];
            // Items that are neither results nor non-empty groups pass every branch and are
            // skipped without logging.
            if (item == null || item.IsDisposed)
                Logger.LogInfo(string.Format(ResourceStringCache.GetString(-1250903454), startIndex, item?.DisplayName), null);
            else if (item is Autodesk.Navisworks.Api.Clash.ClashResult clashResult)
            {
                Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel resultModel = ClashUtilities.AddClashResultLocation(clashResult, document, clashTest, null);
                FixCameraProjection(resultModel);
                results.Add(resultModel);
            }
            else if (item is Autodesk.Navisworks.Api.Clash.ClashResultGroup group && group.Children.Count != 0)
            {
                Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel groupModel = new Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel();

                // A group with one child keeps the bare model, which is filled only by that
                // child's location below and by the name and GUID set afterwards.
                if (group.Children.Count > 1)
                    groupModel = ClashUtilities.CreateClashResultModel(group, document, clashTest);

                foreach (Autodesk.Navisworks.Api.SavedItem child in group.Children)
                    ClashUtilities.AddClashResultLocation(child as Autodesk.Navisworks.Api.Clash.ClashResult, document, clashTest, groupModel);

                groupModel.ClashName = item.DisplayName;
                groupModel.ClashGuid = group.Guid.ToString();
                FixCameraProjection(groupModel);
                results.Add(groupModel);
            }
        }

        ClashUtilities.UndoUntilMarker(document, undoMark);
        return results;
    }

    private static void LogResultCounts(Autodesk.Navisworks.Api.Clash.ClashTest clashTest, int startIndex, int endIndex)
    {
        // A null test gives zero for both counts.
        int resultCount = (clashTest?.Children.Skip(startIndex).Take(endIndex - startIndex).ToList() ?? new List<Autodesk.Navisworks.Api.SavedItem>()).Count(item => item is Autodesk.Navisworks.Api.Clash.ClashResult);
        List<Autodesk.Navisworks.Api.SavedItem> items = clashTest?.Children.Skip(startIndex).Take(endIndex - startIndex).ToList() ?? new List<Autodesk.Navisworks.Api.SavedItem>();
        int groupCount = items.Count(item => item is Autodesk.Navisworks.Api.Clash.ClashResultGroup);
        Logger.LogInfo(string.Format(ResourceStringCache.GetString(-1250903408), resultCount), null);
        Logger.LogInfo(string.Format(ResourceStringCache.GetString(-1250903351), groupCount), null);
    }

    private static void FixCameraProjection(Calbedex.Plugins.Core.Comments.Models.Clash.ClashResultModel model)
    {
        foreach ((Calbedex.Plugins.Core.Comments.Models.BoxCommentLocationModel location, int index) in model.Location.Select((entry, position) => (entry, position)))
        {
            // Any non-zero view point, direction or up vector switches the location to
            // perspective; a location whose three vectors are all zero keeps its projection type.
            if (!location.ViewPoint.IsZero() || !location.Direction.IsZero() || !location.UpVector.IsZero())
                model.Location[index].CameraProjectionType = ProjectionType.Perspective;
        }
    }
}
