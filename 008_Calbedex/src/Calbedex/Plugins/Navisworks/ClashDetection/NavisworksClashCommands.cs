/*
 * Answers a panel's requests about the active Navisworks document's clash tests. GetClashTests and
 * ValidateSelectClash both treat a test as usable only when its Children collection is non-empty,
 * so the list offered and the check before selection agree. GetClashTestMetaData finds a test by
 * the string form of its Guid, validates it and maps it into a ClashTestModel. GetBatchClashResult
 * pulls a range of that test's results on the UI thread. Metadata or batch failures cancel the web
 * view's clash polling, and so does opening the import window, so an import in progress stops
 * before a new one starts.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Comments.CommentTool;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using TalbeZa.Core.ClashDetection;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    internal class NavisworksClashCommands : IClashTestPanel
    {
        private readonly ViewManager _viewManager;
        private readonly PluginHost _host;

        public NavisworksClashCommands(ViewManager viewManager, PluginHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        public List<ClashTestReferenceModel> GetClashTests()
        {
            var clashDetections = new List<ClashTestReferenceModel>();

            foreach (Autodesk.Navisworks.Api.Clash.ClashTest clash in ((DocumentClash)Autodesk.Navisworks.Api.Application.ActiveDocument.Clash).TestsData.Tests())
            {
                // Tests with an empty Children collection are left out, which is the same rule
                // ValidateSelectClash uses before it allows selection.
                if (clash.Children.Count == 0) continue;

                clashDetections.Add(new ClashTestReferenceModel
                {
                    Name = clash.DisplayName,
                    Guid = clash.Guid
                });
            }

            return clashDetections;
        }

        public void SelectClashTest()
        {
            // ValidateSelectClash shows its own error box on failure. The viewpoint control opens
            // only for a document that has models and at least one test with children.
            if (!ValidateSelectClash()) return;
            _host.ViewpointControl();
        }

        private bool ValidateSelectClash()
        {
            var doc = Autodesk.Navisworks.Api.Application.ActiveDocument;

            if (doc == null || doc.Models.Count < 1)
            {
                _host.ActiveMessageBoxInfo.OpenMessageBox_WithoutModel_Error();
                return false;
            }

            var clashDetections = ((DocumentClash)doc.Clash).TestsData.Tests().ToList();
            // One test with children is enough; tests without children are ignored here, just as
            // GetClashTests drops them.
            if (!clashDetections.Any(clash => clash.Children.Count > 0))
            {
                _host.ActiveMessageBoxInfo.OpenMessageBox_NoClashes_Error();
                return false;
            }

            return true;
        }


        public void OpenImportClashWindow(string clashId, string clashName)
        {
            if (string.IsNullOrEmpty(clashId))
            {
                _host.ActiveMessageBoxInfo.ShowToastNotification(Language.Navisworks_Clash_Import_ErrorTitle, Logger2.NotificationLevel.warning, 10000);
                return;
            }

            // If import in progress, stop it
            try
            {
                // Any failure while cancelling is logged and swallowed, so the import window still
                // opens.
                _host.WebViewWindow().CancelClashPolling();
            }
            catch (Exception ex)
            {
                Logger.LogException(Language.Navisworks_Clash_Import_CancellationExceptionTitle, ex);
            }


            _host.ImportClashWindow(clashId, clashName);
        }

        public ClashTestModel? GetClashTestMetaData(string clashID)
        {
            var doc = (Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash);

            // The match uses Guid.ToString(), whose default form is lowercase with hyphens, and
            // the string comparison is case-sensitive, so clashID must be in that form.
            // SingleOrDefault throws if two tests share a Guid. If Clash is not a DocumentClash,
            // doc is null and the lookup yields null.
            var clash = doc?.TestsData.Tests().SingleOrDefault(c => c.Guid.ToString() == clashID);

            if (clash == (Autodesk.Navisworks.Api.Clash.ClashTest)null)
            {
                _host.ActiveMessageBoxInfo.OpenMessageBox_NoClashes_Error();
                return null;
            }

            try
            {
                // Invalid results abort metadata retrieval: the error is logged, polling is
                // cancelled and null is returned instead of a partial model.
                ClashTestMapper.ValidateResults(clash);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex.Message, ex);

                _host.WebViewWindow().CancelClashPolling();

                return null;
            }

            // ProcessClashTest fills the model passed in rather than returning a new one.
            ClashTestModel clashTestModel = new ClashTestModel();
            ClashTestMapper.ProcessClashTest(clash, clashTestModel);

            return clashTestModel;
        }

        public List<ClashResultModel>? GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            // Capacity is one because the UI-thread delegate adds at most one batch. The
            // collection is also passed to the delegate as its state argument.
            var bc = new BlockingCollection<List<ClashResultModel>>(1);
            UiThreadDispatcher.Invoke(new Action<object>((object? result) =>
            {
                try
                {
                    // A missing page view model is treated as cancellation, so it is only logged,
                    // while other errors below are also reported.
                    if (_host.WebViewWindow().PageViewModel() == null)
                    {
                        throw new OperationCanceledException("Host view model is null");
                    }

                    var resultCollection = (BlockingCollection<List<ClashResultModel>>)result;
                    var results = new ClashResultProcessor();

                    Logger.Breadcrumb(string.Format("Attempting to get batch Clash {0} {1} {2}", clashID, startIndex, endIndex)); ;
                    // startIndex and endIndex go straight to ProcessClashResult, together with the
                    // active document and its clash data.
                    resultCollection.Add(results.ProcessClashResult(clashID, Autodesk.Navisworks.Api.Application.ActiveDocument, (Autodesk.Navisworks.Api.Clash.DocumentClash)Autodesk.Navisworks.Api.Application.ActiveDocument.Clash, startIndex, endIndex));
                }
                catch (OperationCanceledException ex)
                {
                    Logger.LogException(ex.Message, ex);

                    _host.WebViewWindow().CancelClashPolling();
                }
                catch (Exception ex)
                {
                    Logger.Report(Logger.LogException(Language.Navisworks_Clash_Results_ErrorTitle, ex));

                    _host.WebViewWindow().CancelClashPolling();
                }
                Logger.Breadcrumb(string.Format("Attempting to finish batch Clash {0} {1} {2}", clashID, startIndex, endIndex)); ;
            }), bc);

            List<ClashResultModel> batch = null;

            // TryTake without a timeout does not wait. It succeeds only if the delegate had
            // already added a batch by the time Invoke returned. Every error path adds nothing, so
            // in that case the caller gets null.
            var taken = bc.TryTake(out batch);
            bc.Dispose();

            if (taken)
            {
                return batch;
            }

            return null;
        }
    }
}
