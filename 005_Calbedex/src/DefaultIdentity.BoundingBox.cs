using System;
using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;

public sealed partial class ClashReportHelper
{
    /// <summary>
    /// Tests at or above this count ask the user whether to continue; below it they pass without a
    /// prompt.
    /// </summary>
    private const int MaximumClashElementCount = 1_000;
    private const int WarningClashElementCount = 1;
    /// <summary>
    /// Hard cap for a test: 4000 elements on a 64-bit OS, 1000 otherwise. On a 32-bit OS this
    /// equals the prompt threshold, so the prompt can never be reached there.
    /// </summary>
    private static readonly int ClashWarningCount = Environment.Is64BitOperatingSystem ? 4000 : 1000;

    /// <summary>
    /// Returns the Collection of Model Items that should be Part of the Clash Result Based on the input precession selection 
    /// </summary>
    /// <param name="clashResult">Clash Result Currently being Seleceted from transel list or </param>
    /// <param name="mergeComposites">Settings value from clash settings</param>
    /// <returns></returns>
    public static ModelItemCollection GetResultItems(ClashResult clashResult, bool mergeComposites)
    {
        ModelItemCollection modelItemsUsedInClashResult = null;

        // A disposed result can no longer be read, so an empty collection is returned instead of
        // null and callers can enumerate it without a check.
        if (!clashResult.IsDisposed)
        {
            modelItemsUsedInClashResult = NavisworksHelpers.GetClashSelection(clashResult, mergeComposites);
            modelItemsUsedInClashResult = BoxCommentLocator.ResolveSearchableItems(modelItemsUsedInClashResult, true);
        }
        else
        {
            modelItemsUsedInClashResult = new ModelItemCollection();
            Logger.Log("A ClashResult was disposed", null);
        }

        return modelItemsUsedInClashResult;
    }

    /// <summary>
    /// Used to throw and exception if this test has too many results.
    /// We do this because trying to gather this many results will likely cause navisworks to crash.
    /// </summary>
    /// <param name="clashTest">Clash test to evaluate.</param>
    /// <exception cref="OperationCanceledException">Thrown if the number of results reaches the ClashWarningCount threshold.</exception>
    public static void ValidateTestSize(ClashTest clashTest)
    {
        // A grouped result counts as all of its children and an ungrouped one counts as one, so 3
        // groups of 500 plus 10 single results total 1510.
        int totalNumberOfElements = CountTotalNumberClashElements(clashTest);

        // Throw an exeption if the total number of clash elements is greater than or equal to ClashWarningCount = 4000.
        // Also will throw an exception if trying to open this plugin on a 32bit computer and the number of clash elements is greater than or equal to 1000.
        if (totalNumberOfElements >= ClashReportHelper.ClashWarningCount)
        {
            // This logs the threshold value, not the actual total, which appears only in the
            // exception message.
            Logger.Error(Logger.Log($"There are {ClashReportHelper.ClashWarningCount} elements in the test.", null));

            throw new
                OperationCanceledException($"This Clash {clashTest.DisplayName} has {totalNumberOfElements} results." +
                                           $"To avoid crashing Navisworks, clash tests with more than {ClashReportHelper.ClashWarningCount} elements cannot be exported");
        }

        // Asks the user if the the toal number of clashe elemnets is greater or equal to MaximumClashElementCount = 1000
        // but less than ClashWarningCount.
        // Gives the user the oppurtunity to continue with the message or to cancel.
        if (totalNumberOfElements < ClashReportHelper.MaximumClashElementCount)
        {
            return;
        }

        // Reached only for totals from MaximumClashElementCount up to one below ClashWarningCount,
        // for example 1000 to 3999 on 64-bit.
        var userAction = LogHub.ShowMessage(ButtonResources.ClashResultMoreThanLimit(totalNumberOfElements).Localize(),
            ButtonResources.WarningHeader.Localize(),
            DialogButtons.OKCancel,
            MessageIcon.Exclamation);

        // A dismissed dialog with no answer is not Cancel, so it lets the export continue.
        if (userAction.GetValueOrDefault() == DialogAnswer.Cancel)
        {
            throw new OperationCanceledException($"Too many clashes: {clashTest.DisplayName}");
        }
    }

    /// <summary>
    /// Totals the number of Clashe elements in the test.
    /// </summary>
    /// <param name="clashTest">Clash test to evaluate.</param>
    /// <returns>The total number of clash elements.</returns>
    private static int CountTotalNumberClashElements(ClashTest clashTest)
    {
        var totalNumberOfElements = 0;

        foreach (var unformatedClashResult in clashTest.Children)
        {
            // If unformatedClashResult is of type ClashResultGroup then this tests results are grouped.
            // These result must be unpacked in order to Count the elements they contain.
            // Else the result is a single result with a to elements within it.
            if (unformatedClashResult is ClashResultGroup clashResultGroup)
            {
                // get element count for Clash results
                totalNumberOfElements += clashResultGroup.Children.Count;
            }
            else
            {
                totalNumberOfElements++;
            }

        }

        return totalNumberOfElements;
    }
}
