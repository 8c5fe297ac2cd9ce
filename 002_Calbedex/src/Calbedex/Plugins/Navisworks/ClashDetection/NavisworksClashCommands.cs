/*
 * Reads clash tests from the active Navisworks document and serves them to the plugin's clash
 * features. It lists tests that have at least one result, checks there is something to select
 * before opening Clash Detective, looks up a test by its Guid string to convert its metadata, and
 * reads one page of results. Result paging runs on the UI dispatcher and passes its list back
 * through a one-slot blocking collection. On several failure paths, the screenshot measurement on
 * the host is stopped before the method returns.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Comments.Models.Clash;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    /// <summary>
    /// Implementation of main clash commands for Navisworks MVP plugin.
    /// </summary>
    class NavisworksClashCommands : IClashTestService
    {
        private readonly ViewManager _viewManager;
        /// <summary>
        /// The host is used for messages to the user, for opening windows, and for the screenshot
        /// behaviour whose measurement is stopped on failures.
        /// </summary>
        private readonly PluginHost _host;

        public NavisworksClashCommands(ViewManager viewManager, PluginHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        public List<ClashTestReferenceModel> GetClashTests()
        {
            ClashTest test;
            List<ClashTestReferenceModel> models = new List<ClashTestReferenceModel>();
            // Tests come from the helper's processed list of the document's test data. A test with
            // zero children has no results and is left out, so an empty list means no test has
            // clashes.
            foreach (ClashTest item in ClashTestHelpers.ProcessNavisworksTests((Application.ActiveDocument.Clash as DocumentClash).TestsData))
            {
                test = item;

                if (test.Children.Count == 0)
                {
                    continue;
                }

                models.Add(new ClashTestReferenceModel
                {
                    Name = test.DisplayName,
                    Guid = test.Guid,
                });
            }
            return models;
        }

        public void SelectClashTest()
        {
            // Validate current selected clash is valid and open Clash Detective if true.
            if (!ValidateSelectClash())
            {
                return;
            }

            _host.OpenClashDetective();
        }

        public void OpenImportClashWindow(string clashId, string clashName)
        {
            // A null or empty id only posts a warning to the user and opens nothing.
            if (string.IsNullOrEmpty(clashId))
            {
                _host.ModelManager.SendLogMessage(TalbeZa.Core.Properties.Messages.MSG_NO_CLASH_SELECTED, LogMessages.LogLevel.warning, 10000);
                return;
            }

            try
            {
                // Measurement is stopped before the import window opens; if stopping fails, the
                // error is logged and the window still opens.
                _host.GetScreenshotBehaviour().StopMeasure();
            }
            catch (Exception e)
            {
                Logger.LogError(TalbeZa.Core.Properties.Messages.MSG_PROCESSING_MEASURE_FAILED, e);
            }

            _host.OpenImportClashWindow(clashId, clashName);
        }

        public ClashTestModel GetClashTestMetaData(string clashID)
        {
            DocumentClash documentClash = Application.ActiveDocument.Clash as DocumentClash;
            // A missing clash document gives null. Otherwise the Guid is matched by its string
            // form, and SingleOrDefault throws if two tests share that string.
            ClashTest navClashTest = documentClash == null
                ? null
                : ClashTestHelpers.ProcessNavisworksTests(documentClash.TestsData).SingleOrDefault(x => x.Guid.ToString() == clashID);

            if (navClashTest == null)
            {
                _host.ModelManager.SendNoClashFoundMessage();
                return null;
            }

            try
            {
                // This first conversion has no target model and is run only to catch a failure. If
                // it throws, the error is logged, measurement stops and null is returned before
                // any model is built.
                ClashConverters.ConvertClashTestToClash(navClashTest);
            }
            catch (Exception e)
            {
                Logger.LogError(e.Message, e);

                _host.GetScreenshotBehaviour().StopMeasure();
                return null;
            }

            ClashTestModel clashTestModel = new ClashTestModel();

            ClashConverters.ConvertClashTestToClash(navClashTest, clashTestModel);

            return clashTestModel;
        }

        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            // The capacity is one because the dispatched action adds at most one list, which is
            // taken back once SendCommand returns.
            BlockingCollection<List<ClashResultModel>> navClashResults = new BlockingCollection<List<ClashResultModel>>(1);

            UiDispatcher.SendCommand(new Action<object>(_ =>
            {
                try
                {
                    // With no active service host, the request is treated as cancelled: it is
                    // logged, measurement stops and nothing is added.
                    if (_host.GetScreenshotBehaviour().GetActiveServiceHost() == null)
                    {
                        throw new OperationCanceledException(TalbeZa.Core.Properties.Messages.MSG_NO_SAVED_VIEWPOINT_SELECTED);
                    }

                    BlockingCollection<List<ClashResultModel>> blockingCollection = (BlockingCollection<List<ClashResultModel>>)_;
                    ClashResultReader clashResultReader = new ClashResultReader();
                    Logger.LogInfo(string.Format(TalbeZa.Core.Properties.Messages.MSG_GET_BATCH_CLASH_RESULT_REQUEST, clashID, startIndex, endIndex), null);
                    // startIndex and endIndex are passed to the reader unchanged.
                    blockingCollection.Add(clashResultReader.GetBatchClashResults(clashID, Application.ActiveDocument, Application.ActiveDocument.Clash as DocumentClash, startIndex, endIndex));
                }
                catch (OperationCanceledException ex)
                {
                    Logger.LogError(ex.Message, ex);

                    _host.GetScreenshotBehaviour().StopMeasure();
                }
                catch (Exception exception)
                {
                    Logger.Notify(Logger.LogError(TalbeZa.Core.Properties.Messages.MSG_FWK_BATCH_CLASH_RESULT_MISSED, exception), null);

                    _host.GetScreenshotBehaviour().StopMeasure();
                }
                Logger.LogInfo(string.Format(TalbeZa.Core.Properties.Messages.MSG_GET_BATCH_CLASH_RESULT_SUCCESS, clashID, startIndex, endIndex), null);
            }), navClashResults);

            List<ClashResultModel> take = null;
            // TryTake does not wait. If no list has been added by this point, for example because
            // the action failed first, flag is false and null is returned.
            bool flag = navClashResults.TryTake(out take);
            // The collection lives only for this call, so it is disposed right after the take.
            navClashResults.Dispose();

            if (flag)
            {
                return take;
            }

            return null;
        }
        #region Validation

        private bool ValidateSelectClash()
        {
            Document doc = Autodesk.Navisworks.Api.Application.ActiveDocument;

            // Check for no selected files.
            if (doc != null)
            {
                // A missing document and a document with zero models both give the same no-file
                // message.
                if (doc.Models.Count < 1)
                {
                    _host.ModelManager.SendNoFileSelectedMessage();
                    return false;
                }
            }
            else
            {
                _host.ModelManager.SendNoFileSelectedMessage();
                return false;
            }

            // Check if any clashes exist.
            List<ClashTest> navTests = ClashTestHelpers.ProcessNavisworksTests((doc.Clash as DocumentClash).TestsData);
            // At least one test must have results; otherwise the user is told no clash was found
            // and Clash Detective stays closed.
            if (!navTests.Any(x => x.Children.Count > 0))
            {
                _host.ModelManager.SendNoClashFoundMessage();
                return false;
            }
            return true;
        }
        #endregion
    }
}
