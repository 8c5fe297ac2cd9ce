using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Autodesk.Navisworks.Api.Interop.ComApi;
using Autodesk.Navisworks.Api.Plugins;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Collections.Concurrent;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    /// <summary>
    /// Main class containing functionality to execute commands from webview
    /// </summary>
    class NavisworksClashCommands : ClashCommandSet
    {
        private readonly NavisworksSession _viewManager;
        private readonly ClashDetectionPlugin _host;

        public NavisworksClashCommands(NavisworksSession viewManager, ClashDetectionPlugin host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        /// <summary>
        /// Gets all clash tests that have results
        /// </summary>
        public List<ClashTestReferenceModel> GetClashTests()
        {
            ClashTest clashTest;

            List<ClashTestReferenceModel> result = new List<ClashTestReferenceModel>();
            foreach (ClashTest child in ClashTestCollector.CollectTests((Application.ActiveDocument.Clash as DocumentClash).TestsData))
            {
                clashTest = child;
                // Tests with no result children are left out, so the page never lists a test it
                // cannot fetch results for.
                if (clashTest.Children.Count == 0)
                {
                    continue;
                }

                result.Add(new ClashTestReferenceModel()
                {
                    Name = clashTest.DisplayName,
                    Guid = clashTest.Guid
                });
            }
            return result;
        }

        /// <summary>
        /// Schedules the clash publish when a valid clash test exists
        /// </summary>
        public void SelectClashTest()
        {
            if (ValidateSelectClash())
                _host.ScheduleClashPublish();
        }

        /// <summary>
        /// Opens import clash window
        /// </summary>
        /// <param name="clashId">ID of the clash test</param>
        /// <param name="clashName">Name of the clash test</param>
        public void OpenImportClashWindow(string clashId, string clashName)
        {
            // A null or empty ID warns for ten seconds and schedules nothing.
            if (string.IsNullOrEmpty(clashId))
            {
                _host.WarningHandler.showMessage(NavisworksUiStrings.NO_VALID_CLASH_TEST, NotificationService.ImportOptions.warning, 10000);
                return;
            }

            try
            {
                // The working command is ended before the share link opens; a failure here is only
                // logged so the import still proceeds.
                _host.GetCommandContext().EndCommand();
            }
            catch (Exception e)
            {
                Logger.AddLogMessage(NavisworksUiStrings.ERROR_ENABLE_WORKING_CURSOR, e);
            }

            _host.ScheduleOpenShareLink(clashId, clashName);
        }

        /// <summary>
        /// Gets the clash test data (name, time, status, summary total etc).
        /// </summary>
        /// <param name="clashID">ID of the clash test</param>
        /// <returns>meta data</returns>
        public ClashTestModel GetClashTestMetaData(string clashID)
        {
            DocumentClash documentClash = Application.ActiveDocument.Clash as DocumentClash;
            // SingleOrDefault throws if two tests share the same Guid text; no DocumentClash or no
            // match both yield null and a warning.
            var result = documentClash == null ? null : ClashTestCollector.CollectTests(documentClash.TestsData).SingleOrDefault(x => x.Guid.ToString() == clashID);
            if(result == null)
            {
                _host.WarningHandler.showMessage(NavisworksUiStrings.NO_VALID_CLASH_TEST);
                return null;
            }

            try
            {
                // An oversize test ends the active command and returns null, so the page must
                // treat null as a failed fetch, not an empty test.
                ClashReportHelper.ValidateTestSize(result);
            }
            catch (Exception e)
            {
                Logger.AddLogMessage(e.Message, e);
                _host.GetCommandContext().EndCommand();
                return null;
            }

            // Create new object
            ClashTestModel clashTestModel = new ClashTestModel();
            ClashReportHelper.FillTestModel(result, clashTestModel);

            return clashTestModel;
        }

        /// <summary>
        /// Gets a batch of clash results for a given ID within a range of indexes.
        /// </summary>
        /// <param name="clashID">ID of the clash test</param>
        /// <param name="startIndex">Start index of the batch</param>
        /// <param name="endIndex">End index of the batch</param>
        /// <returns>A list of ClashResultsModel objects representing the batch of results.</returns>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            // Capacity 1 is enough because the action adds at most one list per call.
            BlockingCollection<List<ClashResultModel>> results = new BlockingCollection<List<ClashResultModel>>(1);
            Action<object> action = (obj) =>
            {
                try
                {
                    // With no active command the fetch is treated as cancelled: it is logged and
                    // the command ended without adding a result.
                    if (_host.GetCommandContext().GetActiveCommand() == null)
                    {
                        throw new OperationCanceledException(NavisworksUiStrings.NO_CLASH_RESULTS);
                    }

                    BlockingCollection<List<ClashResultModel>> bc = (BlockingCollection<List<ClashResultModel>>)obj;
                    ClashResultExporter exporter = new ClashResultExporter();

                    Logger.Log($"Clash results are being fetched for clash: '{clashID}', {startIndex}-{endIndex}", null);

                    // Only a successful export adds to the collection; every failure path leaves
                    // it empty.
                    bc.Add(exporter.CollectClashResults(clashID, Application.ActiveDocument, Application.ActiveDocument.Clash as DocumentClash, startIndex, endIndex));
                }
                catch (OperationCanceledException opEx)
                {
                    Logger.AddLogMessage(opEx.Message, opEx);
                    _host.GetCommandContext().EndCommand();
                }
                catch (Exception ex)
                {
                    Logger.ShowError(Logger.AddLogMessage(NavisworksUiStrings.ERROR_FETCHING_CLASH_RESULTS, ex), null);
                    _host.GetCommandContext().EndCommand();
                }

                // This line also runs after a failure, so "were fetched" does not prove results
                // exist.
                Logger.Log($"Clash results were fetched for clash: '{clashID}', {startIndex}-{endIndex}", null);
            };

            ThreadRunner.Invoke(action, results);

            // Return the results. Null is returned if the results were not fetched.
            if (results.TryTake(out List<ClashResultModel> x))
            {
                results.Dispose();
                return x;
            }

            results.Dispose();
            return null;
        }

        // Validates that a model is loaded and that a clash test with results exists.
        private bool ValidateSelectClash()
        {

            Document doc = Application.ActiveDocument;
            if (doc != null)
            {
                if (doc.Models.Count < 1)
                {
                    _host.WarningHandler.showMessage(NavisworksUiStrings.NO_MODEL_LOADED, NotificationService.ImportOptions.warning, 10000);
                    return false;
                }
            }
            else
            {
                _host.WarningHandler.showMessage(NavisworksUiStrings.NO_MODEL_LOADED, NotificationService.ImportOptions.warning, 10000);
                return false;
            }

            // Needs at least one test with results; an empty test list fails the same way as tests
            // without results.
            if (!ClashTestCollector.CollectTests((doc.Clash as DocumentClash).TestsData).Any(t => t.Children.Count > 0))
            {
                _host.WarningHandler.showMessage(NavisworksUiStrings.NO_VALID_CLASH_TEST);
                return false;
            }
            return true;
        }
    }
}
