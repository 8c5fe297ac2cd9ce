/*
 * Exposes Navisworks clash tests to the plugin's RPC layer. It lists the tests that hold results,
 * checks that a clash test can be picked before calling the host's selection callback, builds a
 * metadata model for one test, and fetches a slice of a test's results. Result batches are read
 * inside the UI host's RunEvent, and the list comes back through a single-slot BlockingCollection.
 * Tests are matched by the string form of their Guid.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Newtonsoft.Json;
using PluginCore.Extensions;
using PluginCore.Interfaces;
using PluginCore.RPC.Models;
using PluginCore.RPC.Models.ClashModels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ClashResultStatus = PluginCore.RPC.Models.ClashModels.ClashResultStatus;

namespace NavisworksPlugin.ClashDetection;

public class NavisworksClashCommands(NavisworksViewManager viewManager, NavisworksPluginHost host) : IClashCommand
{
    /// <summary>
    /// Returns a name and GUID for each clash test whose Children count is above zero, so tests
    /// without any results are left out.
    /// </summary>
    public List<ClashTests> GetClashTests()
    {
        List<ClashTests> clashTestList = new List<ClashTests>();

        foreach (ClashTest test in ((Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash)!).TestsData.Tests
            .Where(test => ((ClashTest)test).Children.Count > 0))
        {
            clashTestList.Add(new ClashTests
            {
                name = test.DisplayName,
                GUID = test.Guid
            });
        }

        return clashTestList;
    }

    /// <summary>
    /// Calls the host's clash selection callback only after ValidateSelectClash passes; otherwise
    /// the user has already seen a warning and nothing else happens.
    /// </summary>
    public void SelectClashTest()
    {
        if (ValidateSelectClash())
        {
            host.ExecuteSelectClashTestCallback();
        }
    }

    /// <summary>
    /// Finds the test whose Guid.ToString() equals clashID (SingleOrDefault throws if two tests
    /// match), resolves its result data and assembles the model. Through RunEvent it then sizes the
    /// plugin window to 90% of the primary screen, so 1920x1080 becomes 1728x972, minimizes it and
    /// sets its title. Returns null after a warning when no test matches.
    /// </summary>
    public ClashTestModel GetClashTestMetaData(string clashID)
    {
        DocumentClash? documentClash = Autodesk.Navisworks.Api.Application.ActiveDocument.Clash as DocumentClash;

        var selectedTest =
            (ClashTest?)documentClash?.TestsData.Tests
                .SingleOrDefault(t => t.Guid.ToString() == clashID);

        if (selectedTest == null)
        {
            host.ShowMessageBoxWarning("Error", PluginMessages.ModelNotValid_ErrorMessage);
            return null!;
        }

        // A failure while resolving results is logged and the progress display is ended, and
        // execution still goes on to assemble the model.
        try
        {
            NavisworkClashApi.ResolveClashResultsData(selectedTest);
        }
        catch (Exception e)
        {
            LoggerService.FluentLogger.Fatal(e.Message);
            host.UIHost().EndProgress();
        }

        ClashTestModel clashTestModel = new ClashTestModel();
        NavisworkClashApi.AssembleClashTestModel(selectedTest, clashTestModel);

        host.UIHost().RunEvent(() =>
        {
            host.UIHost().Window().Height = (int)Math.Floor(SystemParameters.PrimaryScreenHeight * 0.9);
            host.UIHost().Window().Width = (int)Math.Floor(SystemParameters.PrimaryScreenWidth * 0.9);
            host.UIHost().Minimize();

            (host.UIHost().Window() as PluginWindow)!.Title = StringDecoder.Decode("Battui5bjI3t49N1!!I8uu78Zc8ew70NL9KR3c88aBb23OKB58bF!0db64e!6ZzOLktaGazT!y$2NpL39j16qW$KepVpUx2ZIXP8G138YrLejqGFigkzDD8bJqJ8B");

        });

        return clashTestModel;
    }

    /// <summary>
    /// Returns the results between startIndex and endIndex of the test identified by clashID.
    /// Returns null when nothing is in the collection by the time TryTake runs, which includes
    /// every case where the callback threw.
    /// </summary>
    public List<ClashResultModel>? GetBatchClashResult(string clashID, int startIndex, int endIndex)
    {
        // A capacity of 1 matches the single list the callback adds.
        var resultsCollection = new BlockingCollection<List<ClashResultModel>>(1);

        host.UIHost().RunEvent(ExecuteGetResultClashTestRows, (object?)resultsCollection);

        // TryTake without a timeout does not wait; it takes the list only if the callback has
        // already added it.
        bool isCompleted = resultsCollection.TryTake(out List<ClashResultModel>? results);
        resultsCollection.Dispose();
        return isCompleted ? results : null;

        // Runs the query through ClashResultHelper against the active document and hands the list
        // back through the collection passed as state. On any exception it logs, ends progress and
        // adds nothing.
        void ExecuteGetResultClashTestRows(object state)
        {
            try
            {
                var resultsCollectionCallback = (BlockingCollection<List<ClashResultModel>>)state;
                var helper = new ClashResultHelper();

                var results = helper.GetClashResults(clashID, Autodesk.Navisworks.Api.Application.ActiveDocument, (DocumentClash?)Autodesk.Navisworks.Api.Application.ActiveDocument.Clash, startIndex, endIndex);

                resultsCollectionCallback.Add(results);
            }
            catch (OperationCanceledException opEx)
            {
                LoggerService.FluentLogger.Fatal(opEx.Message);
                host.UIHost().EndProgress();
            }
            catch (Exception ex)
            {
                LoggerService.FluentLogger.Fatal(LoggerService.FluentLogger.Fatal(PluginMessages.WorkSetNavisworksCommands_GetModel_ErrorMessage, ex, true), null);
                host.UIHost().EndProgress();
            }
        }
    }

    /// <summary>
    /// Passes only when a document with at least one model is open and at least one clash test has
    /// results. Each failing check shows its own warning and returns false.
    /// </summary>
    private bool ValidateSelectClash()
    {
        Document document = Autodesk.Navisworks.Api.Application.ActiveDocument;

        // A null document counts as no model loaded.
        if (document is null or { Models.Count: < 1 })
        {
            host.ShowMessageBoxWarning(PluginMessages.ModelNotLoaded_ErrorMessage);
            return false;
        }

        DocumentClash? documentClash = (DocumentClash?)document.Clash;

        if (!(documentClash!.TestsData.Tests.Any(o => o is ClashTest { Children.Count: > 0 })))
        {
            host.ShowMessageBoxWarning("Error", PluginMessages.ModelNotValid_ErrorMessage);
            return false;
        }

        return true;
    }
}
