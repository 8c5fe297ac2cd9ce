/*
 * Serves clash-test requests from the web view against the active Navisworks document's clash
 * data. Tests without result children are left out of listings and count as absent when a
 * selection is validated, and a passing validation only schedules a host refresh. Metadata is
 * looked up by the test's GUID string and checked with ClashUtilities before a model is filled.
 * Result batches are collected inside a ThreadingHelper.Send callback and handed back through a
 * one-slot BlockingCollection. A failure while loading metadata or a batch is logged, removes the
 * web view's dynamic content and gives the caller null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using TalbeZa.Core.Commands;
using TalbeZa.Core.ViewManagers;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    internal class NavisworksClashCommands : ClashCommandsBase, IClashTestService
    {
        readonly NavisworksViewManager _viewManager;
        readonly ClashDetectionPlugin _host;

        public NavisworksClashCommands(NavisworksViewManager viewManager, ClashDetectionPlugin host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        /// <summary>
        /// Builds one reference per clash test, in the order ClashTestExtensions.GetClashTests
        /// returns them, with display name and GUID; the list is empty when no test has results.
        /// </summary>
        public List<ClashTestReferenceModel> GetClashTests()
        {
            List<ClashTestReferenceModel> results = new List<ClashTestReferenceModel>();

            var temp = Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash;
            var items = ClashTestExtensions.GetClashTests(temp.TestsData);

            foreach (var item in items)
            {
                // A test with zero children has no clash results and is not offered;
                // ValidateSelectClash applies the same rule.
                if (item.Children.Count == 0)
                {
                    continue;
                }

                ClashTestReferenceModel modelReference = new ClashTestReferenceModel()
                {
                    Name = item.DisplayName,
                    Guid = item.Guid
                };

                results.Add(modelReference);
            }

            return results;
        }

        public void SelectClashTest()
        {
            if (ValidateSelectClash() == false)
            {
                return;
            }

            _host.ScheduleRefresh();
        }

        /// <summary>
        /// A null or empty id shows the not-saved warning, and no link is opened.
        /// </summary>
        public void OpenImportClashWindow(string clashId, string clashName)
        {
            if (string.IsNullOrEmpty(clashId))
            {
                _host.CommandHost.ShowMessage(StaticStrings.ErrorClashTestNotSaved, LogSink.FileItem.warning, 10000);
                return;
            }

            // Removing the dynamic content is best effort: a failure is logged and the issue link
            // still opens.
            try
            {
                _host.GetWebViewWindow().RemoveDynamicContent();
            }
            catch (Exception ex)
            {
                Logger.LogFatal(StaticStrings.ErrorRemovingNavigeateToCommentContent, ex);
            }

            _host.OpenIssueLink(clashId, clashName);
        }

        public ClashTestModel GetClashTestMetaData(string clashID)
        {
            DocumentClash documentClash = (Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash);

            // clashID is compared with Guid.ToString(), which gives the lower-case hyphenated
            // form, so an id written any other way matches nothing; SingleOrDefault throws if two
            // tests share a GUID.
            ClashTest clashTest = documentClash == null ? null : ClashTestExtensions.GetClashTests(documentClash.TestsData).SingleOrDefault(x => x.Guid.ToString() == clashID);
            if (clashTest == null)
            {
                _host.CommandHost.ShowClashTestWarning();
                return null;
            }

            // A failed count check is logged, the dynamic content is removed, and null is returned
            // instead of a partial model.
            try
            {
                ClashUtilities.ValidateClashCount(clashTest);
            }
            catch (Exception ex)
            {
                Logger.LogFatal(ex.Message, ex);
                _host.GetWebViewWindow().RemoveDynamicContent();
                return null;
            }

            ClashTestModel clashTestModel = new ClashTestModel();
            ClashUtilities.FillClashTestModel(clashTest, clashTestModel);
            return clashTestModel;
        }

        /// <summary>
        /// Returns the results from startIndex to endIndex of the named test, as collected by
        /// ClashResultExporter, or null when the collection failed.
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            BlockingCollection<List<ClashResultModel>> clashResult = new BlockingCollection<List<ClashResultModel>>(1);
            ThreadingHelper.Send(new Action<object>((state) =>
            {
                try
                {
                    // Without a web view session the batch is abandoned through
                    // OperationCanceledException, which is logged but does not get the error
                    // dialog that other exceptions get.
                    if (_host.GetWebViewWindow().GetSession() == null)
                    {
                        throw new OperationCanceledException("The WebViewerWindow was not loaded properly.Could attachments and screenshots be fetched for the clash batch");
                    }

                    BlockingCollection<List<ClashResultModel>> bc = (BlockingCollection<List<ClashResultModel>>)state;
                    ClashResultExporter exporter = new ClashResultExporter();

                    Logger.LogDebug($"Initializing GetClashResults for clash result with {clashID}.  Index {startIndex} to {endIndex} ", null);

                    bc.Add(exporter.CollectClashResults(clashID, Autodesk.Navisworks.Api.Application.ActiveDocument, (Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash), startIndex, endIndex));
                }
                catch (OperationCanceledException cancelEx)
                {
                    Logger.LogFatal(cancelEx.Message, cancelEx);
                    _host.GetWebViewWindow().RemoveDynamicContent();
                }
                catch (Exception ex)
                {
                    Logger.ShowErrorDialog(Logger.LogFatal($"Unable to GetClashResults", ex), null);
                    _host.GetWebViewWindow().RemoveDynamicContent();
                }

                Logger.LogDebug($"Searching for clash results with {clashID}.  Index {startIndex} to {endIndex}... ", null);
            }), clashResult);

            // TryTake without a timeout does not wait: if the callback added nothing, as after
            // either catch, it returns false and the method returns null.
            List<ClashResultModel> result = null;
            bool completed = clashResult.TryTake(out result);
            clashResult.Dispose();
            if (!completed)
            {
                return null;
            }
            
            return result;
        }


        /// <summary>
        /// Checks, in order, for an active document, at least one loaded model, and at least one
        /// clash test with results; the first check that fails shows its warning and returns false.
        /// </summary>
        private bool ValidateSelectClash()
        {
            var document = Autodesk.Navisworks.Api.Application.ActiveDocument;
            // When no document is active the load model warning shows as well, before the Clash
            // access below.
            if (document != null)
            {
                if (document.Models.Count < 1)
                {
                    _host.CommandHost.ShowLoadModelWarning();
                    return false;
                }
            }
            else
            {
                _host.CommandHost.ShowLoadModelWarning();
                return false;
            }

            var clashTests = ClashTestExtensions.GetClashTests((document.Clash as DocumentClash).TestsData);
            if (clashTests.Any(c => c.Children.Count > 0) == false)
            {
                _host.CommandHost.ShowClashTestWarning();
                return false;
            }

            return true;
        }
    }
}
