/*
 * Exposes the active Navisworks document's clash tests to the plugin's windows: listing them,
 * checking that any exist, opening the import window for one, and reading its metadata or a range
 * of its results. A test counts only when it has at least one child, and both GetClashTests and
 * ValidateSelectClash apply that same rule. Failures are logged through Diagnostics2, and the
 * plugin window is closed when metadata binding or result reading fails, so callers get null
 * instead of an exception. Batch results are read inside a UiThread.Invoke delegate and passed
 * back through a one-slot BlockingCollection.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;

using Calbedex.Plugins.Core.Comments.Models.Clash;
using Calbedex.Plugins.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Navisworks.ClashDetection
{
    class NavisworksClashCommands : IClashTestService
    {
        readonly ViewManager _viewManager;
        readonly AppHost _host;
        public NavisworksClashCommands(ViewManager viewManager, AppHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        /// <summary>
        /// Get all available clash tests available in model.
        /// </summary>
       public List<ClashTestReferenceModel> GetClashTests()
        {
            var clashes = new List<ClashTestReferenceModel>();
            // The active document's Clash is cast with "as", so the TestsData access assumes a
            // DocumentClash is present.
            foreach (var test in ClashTestHelper.GetClashTests((Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash).TestsData))
            {
                // Tests without children are skipped, so an empty test never appears in the list.
                if (test.Children.Count == 0)
                    continue;
                clashes.Add(new ClashTestReferenceModel()
                {
                    Name = test.DisplayName,
                    Guid = test.Guid
                });
            }


            return clashes;
        }



        /// <summary>
        /// Shows the clash test list window when the active document holds clash tests.
        /// </summary>
        public void SelectClashTest()
        {
            if (!ValidateSelectClash())
                return;


            _host.ShowClashTestListWindow();
        }

        /// <summary>
        /// Validates the clash test before selecting.
        /// </summary>
        private bool ValidateSelectClash()
        {
            var activeDoc = Autodesk.Navisworks.Api.Application.ActiveDocument;
            // A null document and a document with zero models both show the no-model notification.
            if (activeDoc is null || activeDoc.Models.Count < 1)
            {
                _host.Notification.ShowNoModelLoaded();
                return false;
            }

            var docClashTest = (activeDoc.Clash as DocumentClash).TestsData;
            var clashTests = ClashTestHelper.GetClashTests(docClashTest);
            // Uses the same "has children" rule as GetClashTests, so the window opens only when
            // that list would be non-empty.
            var selectedClashTest = clashTests.Any(t => t.Children.Count > 0);

            if (!selectedClashTest)
            {
                _host.Notification.ShowClashGroupNotFound();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the Import Clash window, passing the clashID from which conflicts should be imported.
        /// </summary>
        public void OpenImportClashWindow(string clashId, string clashName)
        {
            // A null or empty id stops here with a 10-second warning, before any window is closed.
            if (string.IsNullOrEmpty(clashId))
            {
                _host.Notification.ShowNotification("Required Atleast one clash conflict loaded to Window. Try selecting a second clash or a new clash group!", NotificationType.warning, 10000);
                return;
            }

            try
            {
                // A failure while closing the current window is only logged, and the import window
                // is still shown below.
                _host.GetPluginWindow().CloseWindow();
                
            }
            catch (Exception ex)
            {
                Diagnostics2.Error($"Close Window - Data not Passing on ProjectSelectorCommands due to : ", ex);
            }
            _host.ShowImportClashWindow(clashId, clashName);
        }

        /// <summary>
        /// Gets the clash test item from the navisworks model "Saved Items" corresponding to the passed id.
        /// </summary>
        public Plugins.Core.Comments.Models.Clash.ClashTestModel GetClashTestMetaData(string clashID)
        {
            var documentClash = Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash;
            var target = documentClash == null
                ? null
                : ClashTestHelper.GetClashTests(documentClash.TestsData).SingleOrDefault(t => t.Guid.ToString() == clashID);

            if (target == null)
            {
                _host.Notification.ShowClashGroupNotFound();
                return null;
            }

            try
            {
                // If binding fails, the error is logged, the plugin window is closed and null is
                // returned, so CreateClashTestExportModel is never reached.
                ClashTestExport.DataBindToViewModel(target);
            }
            catch (Exception ex)
            {
                Diagnostics2.Error(ex.Message, ex);
                _host.GetPluginWindow().CloseWindow();
                return null;
            }

            var clash = new Plugins.Core.Comments.Models.Clash.ClashTestModel();
            ClashTestExport.CreateClashTestExportModel(target, clash);
            return clash;
        }

        /// <summary>
        /// Gets a batch of results from the clash test for a certain range
        /// </summary>
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            // Capacity 1 is enough because the delegate adds at most one list, and only on
            // success.
            var results = new BlockingCollection<List<ClashResultModel>>(1);
            UiThread.Invoke(ctx =>
            {
                try
                {
                    // With no client service, the OperationCanceledException path logs and closes
                    // the window without adding anything to the collection.
                    var test = _host.GetPluginWindow().GetClientService();
                    if (test == null)
                        throw new OperationCanceledException("Clash test not active! Aborting...");

                    var collection = (BlockingCollection<List<ClashResultModel>>)ctx;
                    var resultReader = new ClashResultReader();

                    Diagnostics2.Info($"GetClashResult Child - Get Batch Clash Results {clashID}, startIndex: {startIndex}, endIndex: {endIndex}", null);

                    // startIndex and endIndex go to the reader unchanged and are not checked here.
                    var clashResults = resultReader.GetClashTestResults(
                        clashID, Autodesk.Navisworks.Api.Application.ActiveDocument, (Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash), startIndex, endIndex);

                    collection.Add(clashResults);
                }
                catch (OperationCanceledException oce)
                {
                    Diagnostics2.Error(oce.Message, oce);
                    _host.GetPluginWindow().CloseWindow();
                }
                catch (Exception ex)
                {
                    Diagnostics2.Report(Diagnostics2.Error($"Get Clash Results Error : ", ex), null);
                    _host.GetPluginWindow().CloseWindow();
                }

                // Logged whether the read succeeded or failed, because it runs after both catch
                // blocks.
                Diagnostics2.Info($"Get Batch Clash Results {clashID}, startIndex: {startIndex}, endIndex: {endIndex}", null);
            }, results);

            List<ClashResultModel> bulkElements = null;
            // TryTake does not wait: it returns false when no list was added, as after either
            // catch, and the method then returns null.
            bool r = results.TryTake(out bulkElements);
            results.Dispose();

            if (r)
                return bulkElements;

            return null;
        }
    }
}
