/*
 * Exposes Navisworks clash data to the plugin. It lists the clash tests that have results,
 * validates before starting clash selection, loads one test's metadata and resizes the hosted UI,
 * and fetches batches of results on the UI thread. Every method reads Application.ActiveDocument
 * directly rather than going through the view manager. GetClashTestMetaData compacts the test
 * before reading its metadata. GetBatchClashResult passes its result back across threads through a
 * one-slot BlockingCollection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using NavisworksPlugin.Components;
using PluginCore;
using PluginCore.Interfaces;
using PluginCore.Localizer;
using PluginCore.Log;
using PluginCore.RPC.Models;

namespace NavisworksPlugin.ClashDetection
{
    public class NavisworksClashCommands : IClashCommand
    {
        private readonly ViewManager _viewManager;
        private readonly NavisworksHost _host;

        public NavisworksClashCommands(ViewManager viewManager, NavisworksHost host)
        {
            _viewManager = viewManager;
            _host = host;
        }

        public List<ClashTests> GetClashTests()
        {
            ClashTest test = null;
            var tests = new List<ClashTests>();
            foreach (ClashTest curtest in ((DocumentClash) Autodesk.Navisworks.Api.Application.ActiveDocument.Clash).TestsData.Tests)
            {
                test = curtest;
                // Tests with no children are skipped, so a document whose tests have no results
                // yields an empty list rather than null.
                if (test.Children.Count == 0)
                {
                    continue;
                }

                tests.Add(new ClashTests { name = test.DisplayName, GUID = test.Guid });
            }

            return tests;
        }

        public void SelectClashTest()
        {
            if (!ValidateSelectClash())
            {
                return;
            }

            _host.CallCancelComment();
        }

        /// <summary>
        /// Gets a Clash test from Navisworks.
        /// </summary>
        /// <param name="clashID"></param>
        /// <returns></returns>
        public ClashTestModel GetClashTestMetaData(string clashID)
        {
            var navisworksClashTest = Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash;
            // The match compares against Guid.ToString(), the hyphenated lowercase form, so
            // clashID must use that format. SingleOrDefault yields null when nothing matches or
            // the document has no DocumentClash, and throws if two tests share the GUID.
            var clashTest = (ClashTest)navisworksClashTest?.TestsData.Tests.SingleOrDefault(y => y.Guid.ToString() == clashID);
            if (clashTest == null)
            {
                _host.ShowDialog(Strings.ClashResultNotFound, MessageType.Static);
                return null;
            }

            try
            {
                // A failure while compacting is logged and loading is cancelled, but the method
                // still goes on to read metadata from the test.
                ClashAction.Compact(clashTest);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error(ex.Message);
                _host.GetHost().CancelLoading();
            }

            var clashModel = new ClashTestModel();

            // Retrieve Clash Results associated with the Clash test
            ClashAction.GetMetaData(clashTest, clashModel);
            // Sizes the hosted UI to 90% of the primary screen, floored, so 1920x1080 gives
            // 1728x972, then ends the loading state and sets the window title.
            _host.GetHost().RunOnUIThread(() =>
            {
                _host.GetHost().GetHostedUI().Height = (int)Math.Floor(SystemParameters.PrimaryScreenHeight * 0.9);
                _host.GetHost().GetHostedUI().Width = (int)Math.Floor(SystemParameters.PrimaryScreenWidth * 0.9);

                _host.GetHost().GetHostedUI().FinishLoading();

                ((HostedPluginUI)_host.GetHost().GetHostedUI()).Title = Strings.ClashDetection;
            });

            return clashModel;
        }
        
        public List<ClashResultModel> GetBatchClashResult(string clashID, int startIndex, int endIndex)
        {
            // Capacity 1 holds the single batch that the UI-thread delegate adds through its state
            // argument.
            var blockingCollection = new BlockingCollection<List<ClashResultModel>>(1);
            _host.GetHost().RunOnUIThread(state =>
            {
                try
                {
                    var batchDataModel = new BatchClashResult();
                    ((BlockingCollection<List<ClashResultModel>>) state).Add(batchDataModel.GetBatchResult(clashID, Autodesk.Navisworks.Api.Application.ActiveDocument, Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash, startIndex, endIndex));
                }
                catch (OperationCanceledException oe)
                {
                    Logger.GetInstance().Error(oe.Message);
                    _host.GetHost().CancelLoading();
                }
                catch (Exception e)
                {
                    Logger.GetInstance().InfoUI(Logger.GetInstance().Error(Strings.LoadingClashResultsFailed, e));
                    _host.GetHost().CancelLoading();
                }
            }, blockingCollection);

            // TryTake without a timeout does not wait. When the delegate added nothing, as after
            // either caught exception, the method returns null.
            bool taken = blockingCollection.TryTake(out var result);
            blockingCollection.Dispose();

            return taken ? result : null;
        }

        private bool ValidateSelectClash()
        {
            var doc = Autodesk.Navisworks.Api.Application.ActiveDocument;
            // The property pattern matches only a non-null document with zero models. A null
            // document falls through and is rejected below, because testsData is then null and the
            // Any check defaults to false.
            if (doc is {Models: {Count: < 1}})
            {
                _host.ShowDialog(Strings.WarnOpenModel, MessageType.Static);
                return false;
            }

            var testsData = (doc?.Clash as DocumentClash)?.TestsData;
            var childrenTests = testsData?.Tests.Any(tests => ((ClashTest) tests).Children.Count > 0) ?? false;

            if (!childrenTests)
            {
                _host.ShowDialog(Strings.ClashResultNotFound, MessageType.Static);
                return false;
            }

            return true;
        }
    }
}
