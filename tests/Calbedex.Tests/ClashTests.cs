using System.Linq;
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Xunit;

public class ClashTests
{
    [Fact]
    public void TestsInFoldersAreListedWithTheOthers()
    {
        var clash = new DocumentClash();
        FolderItem root = clash.TestsData.Value.TestsRoot;
        var folder = new FolderItem { DisplayName = "Level 1" };
        folder.Children.Add(new ClashTest { DisplayName = "Walls vs Beams" });
        root.Children.Add(new ClashTest { DisplayName = "Ducts vs Pipes" });
        root.Children.Add(folder);

        // The test in the folder is listed too, after the root's test, and the folder itself is
        // not.
        Assert.Equal(new[] { "Ducts vs Pipes", "Walls vs Beams" }, clash.TestsData.GetClashTests().Select(t => t.DisplayName));
    }
}
