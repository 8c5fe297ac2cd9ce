using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using TalbeZa.WebView2Services;
using Xunit;

/// <summary>
/// Change Project's page: the handler ProjectSelector.Show builds, its command set reached through
/// the bridge; the project picked goes to FeatureFlags, where the session reads it.
/// </summary>
public class ProjectSelectorTests
{
    private static CommandDispatcher Page()
    {
        var projects = new List<UploadJob>
        {
            new UploadJob(new StorageItem { Id = 42, Name = "Tower", Children = new List<ProductType> { ProductType.CalbedexQa } }),
            new UploadJob(new StorageItem { Id = 43, Name = "Bridge", Children = new List<ProductType>() })
        };
        var handler = new ProjectSelectorHandler(FeatureFlags.SetProject, projects, "https://page.invalid/");
        var bridge = new CommandDispatcher();
        bridge.RegisterCommands((CommandRegistryBase)typeof(ProjectSelectorHandler).GetField("commands", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(handler), a => a());
        return bridge;
    }

    [Fact]
    public void ThePageListsTheProjectsInOrderAndMarksTheBuildOnes()
    {
        JToken projects = JObject.Parse(Page().Call("projectSelector", "GetProjects", "[]"))["result"];
        Assert.Equal(new[] { "Tower", "Bridge" }, projects.Select(p => (string)p["Name"]));
        Assert.Equal(new[] { true, false }, projects.Select(p => (bool)p["IsBuild"]));
    }

    /// <summary>A known id becomes the session's project; an unknown one hands on null.</summary>
    [Theory]
    [InlineData(43, "Bridge")]
    [InlineData(99, null)]
    public void TheSelectedProjectGoesToTheSession(long id, string name)
    {
        UploadJob before = FeatureFlags.GetProject();
        try
        {
            Page().Call("projectSelector", "SelectProject", "[{\"ID\":" + id + "}]");
            Assert.Equal(name, FeatureFlags.GetProject()?.Name);
        }
        finally
        {
            FeatureFlags.SetProject(before);
        }
    }
}
