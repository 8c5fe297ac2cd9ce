using System;
using System.Linq;
using System.Threading;
using Autodesk.Navisworks.Api;
using Xunit;

public class WizardTests
{
    // The export wizard's pages share one DocumentContext; its document is handed out only on the
    // thread that bound it.
    [Fact]
    public void WizardOptionsGiveTheDocumentOnlyOnTheBindingThread()
    {
        var options = new DocumentContext();
        var document = new Document();
        options.BindDocument(document);
        Assert.Same(document, options.GetDocument());

        Exception other = null;
        var thread = new Thread(() => { try { options.GetDocument(); } catch (Exception e) { other = e; } });
        thread.Start();
        thread.Join();
        Assert.NotNull(other);
    }

    // The Box/CAD building page labels a site with its products' descriptions; a product without one
    // (Unknown, PureBim) has no label and the lookup throws.
    [Fact]
    public void SiteProductsAreLabelledByTheirDescription()
    {
        Assert.Equal("CalbedexFreeBIM", ProductType.CalbedexFreeBim.GetDescription());
        Assert.Throws<NullReferenceException>(() => ProductType.Unknown.GetDescription());
    }

    // The export wizard's steps: index 0 shows the building selection, 1 the options page, any other none;
    // each change of step is announced.
    [Fact]
    public void WizardStepsShowOnePageEachAndAnnounceTheChange()
    {
        var vm = new App.Export.WizardViewModel();
        int changes = 0;
        vm.AddStepChanged((s, e) => changes++);
        Assert.True(vm.BuildingSelectionPCVisible && !vm.ConfirmStartVisible);
        vm.SelectedIndex = 1;
        Assert.True(vm.ConfirmStartVisible && !vm.BuildingSelectionPCVisible);
        vm.SelectedIndex = 2;
        Assert.False(vm.ConfirmStartVisible || vm.BuildingSelectionPCVisible || vm.LevelSelectionVisible || vm.BoxUploadVisible);
        Assert.Equal(2, changes);
    }
}

// The Box/CAD level page's matching rules (LevelSelectionStep's view model): levels within 0.2 m of a
// checked or existing one are greyed out (merging the project's own levels needs WPF's dispatcher).
public class LevelMatchingTests
{
    static BoxUpload.CalbedexLevelPageViewModel.Level Level(string name, double elevation, bool isChecked = false, bool existing = false)
    {
        return new BoxUpload.CalbedexLevelPageViewModel.Level { Name = name, Elevation = elevation, IsChecked = isChecked, IsExisting = existing, IsEnabled = !existing };
    }

    [Fact]
    public void LevelsNearACheckedOrExistingLevelAreDisabled()
    {
        // Made off the test's context: the view model starts an async operation that it never completes,
        // and xunit would wait for it.
        var vm = System.Threading.Tasks.Task.Run(() => new BoxUpload.CalbedexLevelPageViewModel()).Result;
        vm.LevelsList = new System.Collections.ObjectModel.ObservableCollection<BoxUpload.CalbedexLevelPageViewModel.Level>
        {
            Level("L1", 0.0, isChecked: true), Level("L1b", 0.15), Level("L2", 3.0), Level("Hub", 9.0, existing: true), Level("Roof", 9.1),
        };
        vm.CheckSimilarLevels(new object());
        Assert.Equal(new[] { true, false, true, false, false }, vm.LevelsList.Select(l => l.IsEnabled).ToArray());
    }
}
