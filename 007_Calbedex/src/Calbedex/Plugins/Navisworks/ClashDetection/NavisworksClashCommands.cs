/*
 * Exposes the active Navisworks document's clash tests to the plugin host. It lists the tests that
 * have results, checks that a test can be selected before asking the host to import a clash area,
 * and opens the import window. It also reads one test's metadata and a slice of its results,
 * looked up by GUID text. Every method reads Application.ActiveDocument at call time, so results
 * follow whichever document is active. Result chunks are built inside a delegate run through
 * StaThreadHelper.RunOnSTAThread and passed back through a one-slot BlockingCollection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.CalbedexNavisworksPlugin.Plugin.Controller;
using Calbedex.Plugins.Core.Comments.DataAccess;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Core.Comments.Models.Comment;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    internal class NavisworksClashCommands : IClashTestService
    {
        private readonly ViewManager _viewManager;
        private readonly IPluginHost _host;

        public NavisworksClashCommands(ViewManager viewManager, IPluginHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        /// <summary>
        /// Fetches clash tests list
        /// </summary>
        public List<ClashTestReferenceModel> GetClashTests()
        {
            ClashTest clashTests;
            var clashList = new List<ClashTestReferenceModel>();

            // Walks every test in TestsData and leaves out any test with no child items, so the
            // list holds only tests with results, in enumeration order. ValidateSelectClash uses
            // the same Children.Count test, so SelectClashTest needs this list to be non-empty for
            // the same document.
            foreach (ClashTest clashTest in (Application.ActiveDocument.Clash as DocumentClash).TestsData.AsRecursable())
            {
                clashTests = clashTest;

                // Skip clash tests which don't contain results.
                if (clashTests.Children.Count == 0)
                {
                    continue;
                }

                // Guid is kept as a Guid value; GetClashTestMetaData later matches it by its
                // ToString() text.
                clashList.Add(new ClashTestReferenceModel() { 
                    Name = clashTests.DisplayName,
                    Guid= clashTests.Guid
                });
            }

            return clashList;
        }

        /// <summary>
        /// Validates and load clash test
        /// </summary>
        public void SelectClashTest()
        {
            // Validation shows its own message when it fails, so nothing is imported and nothing
            // more is shown here.
            if (ValidateSelectClash())
            {
                _host.ImportClashArea();
            }
        }

        /// <summary>
        /// Opens import clash window
        /// </summary>
        public void OpenImportClashWindow(string clashId, string clashName)
        {
            // Both null and empty IDs stop here with a warning, and the window is not opened.
            if (string.IsNullOrEmpty(clashId))
            {
                _host.MessageBox.ShowMessage("Clash could not be imported: Clash has no id.", Notification.NotificationType.warning, 10000);
                return;
            }

            // A failure to signal task completion is only logged; the import window still opens
            // below.
            try
            {
                _host.GetCurrentDocumentAccess().PluginTaskCompleted();
            }
            catch (Exception ex)
            {
                Logger.LogError("Error while trying to find and activate plugin content area", ex);
            }

            _host.OpenImportClashWindow(clashId, clashName);
        }

        /// <summary>
        /// Fetches clash result meta data.
        /// </summary>
        public ClashTestModel GetClashTestMetaData(string clashID)
        {
            // Matches by the GUID's ToString() text, which is lower-case with hyphens, and string
            // == is case-sensitive, so clashID must be in that form. SingleOrDefault throws if two
            // tests give the same text. Unlike GetClashTests, tests without results are not
            // skipped here.
            var clashTest = (Application.ActiveDocument.Clash as DocumentClash)
                .TestsData.AsRecursable()
                .SingleOrDefault(ct => ct.Guid.ToString() == clashID);
            if (clashTest == null)
            {
                _host.MessageBox.OnError();
                return null;
            }

            // If ID initialisation fails, the host is told the task completed and null is
            // returned. The caller gets the same result as for an unknown ID, but no error box is
            // shown.
            try
            {
                NavisworksClashHandler.InitializeClashID(clashTest);
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message, e);

                _host.GetCurrentDocumentAccess().PluginTaskCompleted();
                return null;
            }

            // The model is filled in place by NavisworksClashHandler rather than returned from it.
            var meta = new ClashTestModel();
            NavisworksClashHandler.GetClashTestMetaData(clashTest, meta);
            return meta;
        }

        /// <summary>
        /// Fetches the clash results
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            List<ClashResultModel> result = null;
            // The collection has capacity 1, and the delegate adds at most one chunk. TryTake
            // below does not wait, so a chunk is returned only if it was added before
            // RunOnSTAThread returned. Any exception in the delegate leaves the collection empty,
            // and the method returns null.
            var results = new BlockingCollection<List<ClashResultModel>>(1);
            StaThreadHelper.RunOnSTAThread(delegate(object state)
                {
                    try
                    {
                        // A missing web view session is turned into OperationCanceledException so
                        // it takes the cancel path: it is logged and the task is marked complete,
                        // without ReportError.
                        if (_host.GetCurrentDocumentAccess().GetWebViewSession() == null)
                        {
                            throw new OperationCanceledException();
                        }

                        var collection = (BlockingCollection<List<ClashResultModel>>)state;
                        var clashResult = new ClashResultProvider();

                        Logger.LogMessage(string.Format("Load Bulk Clash for clashID {0} [from: {1}, to: {2}]", clashID, startIndex, endIndex));
                        // startIndex and endIndex are passed unchanged to GetClashResultsChunk,
                        // which decides whether the range includes its ends.
                        collection.Add(clashResult.GetClashResultsChunk(clashID, Application.ActiveDocument, (Application.ActiveDocument.Clash as DocumentClash), startIndex, endIndex));
                    }
                    catch (OperationCanceledException ec)
                    {
                        Logger.LogError(ec.Message, ec);
                        _host.GetCurrentDocumentAccess().PluginTaskCompleted();
                    }
                    catch (Exception exc)
                    {
                        Logger.ReportError(Logger.LogError("Plugin ClashBrowser error", exc), null);
                        _host.GetCurrentDocumentAccess().PluginTaskCompleted();
                    }
                    finally
                    {
                        // This runs on success and on failure alike, so the done message does not
                        // mean results were produced.
                        Logger.LogMessage(string.Format("Bulk Clash done for clashID {0} [from: {1}, to: {2}]", clashID, startIndex, endIndex));
                    }
                }, results);

            var taken = results.TryTake(out result);
            // After this Dispose, any Add to the collection would throw ObjectDisposedException.
            results.Dispose();
            return taken ? result : null;
        }

        /// <summary>
        /// Validates if current host is able to slect a clash test
        /// </summary>
        private bool ValidateSelectClash()
        {
            var doc = Application.ActiveDocument;

            // A null active document counts as no model loaded.
            if (doc is null or { Models.Count: < 1 })
            {
                _host.MessageBox.OnNoModelLoaded();
                return false;
            }

            // At least one test with results is required. Tests that exist but are all empty still
            // fail, with the generic error box rather than the no-model message.
            var clashTestExists =
                (Application.ActiveDocument.Clash as DocumentClash).TestsData.AsRecursable().Any(
                    test => test.Children.Count > 0);
            if (!clashTestExists)
            {
                _host.MessageBox.OnError();
                return false;
            }

            return true;
        }
    }
}
