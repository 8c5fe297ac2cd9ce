using System;
using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Comments;
using Calbedex.Plugins.Navisworks.ClashDetection;
using TalbeZa.Core.ViewManagers;
using TalbeZa.WebView2Services;
using Xunit;

/// <summary>
/// The comment plug-in and the clash page's calls through the bridge to the command set it registers.
/// </summary>
public class CommentsPluginTests
{
    /// <summary>
    /// The run builds the plug-in's services first; they reach the dock pane, whose WPF content does
    /// not load under Mono, so the job stops there, before any page.
    /// </summary>
    [Fact]
    public void TheCommentsRunStopsAtThePanesWpfContent()
    {
        // Called for the active document it sets; the dispatcher it returns is not used here.
        Page();

        Exception stop = Xunit.Record.Exception(() => new ClashDetectionPlugin().Run());

        Assert.IsType<TypeLoadException>(stop);
        // The type name and the stack frame fix where the run stops, so a stop anywhere else fails
        // the test.
        Assert.Contains("AppFlags", stop.Message);
        Assert.Contains("CommentsPluginBase.CreateCommandSet", stop.StackTrace);
    }

    private static CommandDispatcher Page(params ClashTest[] tests)
    {
        var doc = new Document();
        var model = new Model();
        model.RootItem.AddChild(new ModelItem { InstanceGuid = Guid.NewGuid() });
        doc.Models.Add(model);
        foreach (ClashTest test in tests)
        {
            ((DocumentClash)doc.Clash).TestsData.Value.TestsRoot.Children.Add(test);
        }
        Application.ActiveDocument = doc;
        var plugin = new ClashDetectionPlugin();
        var bridge = new CommandDispatcher();
        bridge.RegisterCommands(ClashServiceCommands.GetClashServiceCommands(new NavisworksClashCommands(new NavisworksViewManager(doc), plugin), plugin), action => action());
        return bridge;
    }

    private static ClashTest Test(string name, int results)
    {
        var test = new ClashTest { DisplayName = name, Status = ClashTestStatus.Ok };
        test.Children.AddRange(Enumerable.Range(0, results).Select(i => new ClashResult { DisplayName = "Clash" + i }));
        return test;
    }

    [Fact]
    public void ThePageListsTheClashTestsThatHaveResults()
    {
        // The test with no results must not be listed.
        CommandDispatcher page = Page(Test("Walls vs Beams", 2), Test("Not run yet", 0));

        string reply = page.Call("clashServiceCommands", "GetClashTests", "[]");

        Assert.Contains("Walls vs Beams", reply);
        Assert.DoesNotContain("Not run yet", reply);
    }

    [Fact]
    public void SelectingAClashTestWithNoActiveDocumentWarnsWithoutAnError()
    {
        CommandDispatcher page = Page(Test("Walls vs Beams", 2));
        // Cleared after the commands are registered, so only the call itself meets the missing
        // document.
        Application.ActiveDocument = null;

        string reply = page.Call("clashServiceCommands", "SelectClashTest", "[]");

        // Relies on the reply being written without spaces.
        Assert.Contains("\"error\":null", reply);
    }

    /// <summary>
    /// A test's own name wins over its display name; a group of results counts as one entry.
    /// </summary>
    [Theory]
    [InlineData("Level 2 walls", "Level 2 walls")]
    [InlineData(null, "Walls vs Beams")]
    public void ATestsNameAndCountComeFromTheTest(string customName, string name)
    {
        ClashTest test = Test("Walls vs Beams", 2);
        test.CustomTestName = customName;
        var group = new ClashResultGroup();
        group.Children.Add(new ClashResult());
        group.Children.Add(new ClashResult());
        test.Children.Add(group);
        var model = new Calbedex.Plugins.Core.Comments.Models.Clash.ClashTestModel();

        ClashUtilities.FillClashTestModel(test, model);

        // Two direct results plus one group of two count as 2 + 1 = 3; status Ok reads as
        // Complete.
        Assert.Equal((name, 3, "Complete"), (model.TestName, model.TotalClashes, model.TestStatus.ToString()));
    }

    [Theory]
    [InlineData(ClashResultStatus.New)]
    [InlineData(ClashResultStatus.Approved)]
    [InlineData(ClashResultStatus.Resolved)]
    public void AResultKeepsItsStatusAndGuidWhenPublished(ClashResultStatus status)
    {
        ClashTest test = Test("Walls vs Beams", 1);
        test.MergeComposites = true;
        var result = (ClashResult)test.Children[0];
        result.Status = status;
        // Only sets the active document that AddClashResultLocation is given below.
        Page(test);

        var model = ClashUtilities.AddClashResultLocation(result, Application.ActiveDocument, test, null);

        Assert.Equal(status.ToString(), model.ClashStatus.ToString());
        // A result gives exactly one location, carrying its guid as text.
        Assert.Equal(result.Guid.ToString(), model.Location.Single().Guid);
    }
}
