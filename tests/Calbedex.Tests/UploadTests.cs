using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Commands;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Xunit;

public class UploadTests
{
    // Two models on levels L1/L2 of one grid; the first was uploaded to building 7 before.
    internal static Document TwoModels()
    {
        var doc = new Document();
        var grid = new GridSystem { DisplayName = "Grid" };
        grid.Levels.Add(new GridLevel { DisplayName = "L1", Elevation = 0 });
        grid.Levels.Add(new GridLevel { DisplayName = "L2", Elevation = 3.5 });
        doc.Grids.Systems.Add(grid);
        doc.Models.Add(Model(@"C:\p\Architecture.nwc", "L1", "L2", ("Calbedex", "BuildingId", "7"), ("Calbedex", "BuildingBaseId", "70"), ("Calbedex", "BuildingName", "Tower")));
        doc.Models.Add(Model(@"C:\p\Structure.nwc", "L1"));
        return doc;
    }

    static Model Model(string file, string level1, string level2 = null, params (string, string, string)[] rootProperties)
    {
        var model = new Model { FileName = file };
        foreach (var (c, p, v) in rootProperties) Property(model.RootItem, c, p, v);
        foreach (string level in new[] { level1, level2 }.Where(l => l != null))
            Property(model.RootItem.AddChild(new ModelItem { DisplayName = "Wall" }), "Element", "Level", level);
        return model;
    }

    static void Property(ModelItem item, string category, string name, string value)
    {
        PropertyCategory c = item.FileCategories.FirstOrDefault(x => x.Name == category);
        if (c == null) item.FileCategories.Add(c = new PropertyCategory { Name = category });
        c.Properties.Add(new DataProperty { Name = name, Value = new VariantData(value) });
    }

    internal sealed class Steps
    {
        public readonly Document Doc = TwoModels();
        public readonly BuildingService Buildings;
        public readonly LevelMappingService Levels;
        public readonly BuildingSelectorCommands Building;
        public readonly LevelMappingServiceCommands LevelMapping;
        public readonly LevelCreationServiceCommands LevelCreation;
        public readonly LocalFileMappingServiceCommands Files;

        public Steps()
        {
            Buildings = new BuildingService(Doc, null);
            Levels = new LevelMappingService(Doc, Buildings);
            Building = new BuildingSelectorCommands(Buildings);
            LevelMapping = new LevelMappingServiceCommands(Levels);
            LevelCreation = new LevelCreationServiceCommands(new LevelCreationService(Levels));
            Files = new LocalFileMappingServiceCommands(new LocalFileMappingService(Doc, Buildings));
        }

        public void CommitBuilding() => Building.Commit(new PluginWeb_BuildingCommitData { Building = Building.Initialize()[0] });

        public List<PluginWeb_LevelMapping> NamedLevels()
        {
            List<PluginWeb_LevelMapping> levels = LevelMapping.Initialize();
            levels.ForEach(l => l.NewLevelName = "Calbedex " + l.Name);
            return levels;
        }
    }

    [Fact]
    public void UploadStepsWalkTheOpenModels()
    {
        var s = new Steps();
        List<PluginWeb_Building> buildings = s.Building.Initialize();
        Assert.Equal("Tower", Assert.Single(buildings).Name);
        var commit = new PluginWeb_BuildingCommitData { Building = buildings[0] };
        Assert.True(s.Building.CanCommit(commit));
        s.Building.Commit(commit);

        List<PluginWeb_LevelMapping> levels = s.NamedLevels();
        Assert.Equal(new[] { "L1", "L2" }, levels.Select(l => l.Name));
        Assert.Equal(new[] { 2, 1 }, levels.Select(l => l.SourceGuids.Count));
        Assert.Equal(3.5, levels[1].Elevation);
        Assert.True(s.LevelMapping.CanCommit(levels));
        s.LevelMapping.Commit(levels);

        List<PluginWeb_LevelCreation> created = s.LevelCreation.Initialize();
        Assert.Equal(new[] { "Calbedex L1", "Calbedex L2" }, created.Select(l => l.Name));
        Assert.Equal("C:\\p\\Architecture.nwc", created[1].SourceModelFileName);
        Assert.True(s.LevelCreation.CanCommit(created));

        List<PluginWeb_LocalFileMappingData> files = s.Files.Initialize();
        Assert.Equal(s.Doc.Models.Select(m => m.FileName), files.Select(f => f.LocalFileName));
        Assert.Equal("Tower", s.Files.GetBuildingName());
        Assert.True(s.Files.CanCommit(files));

        Application.ActiveDocument = s.Doc;
        var disciplines = new DisciplineMappingServiceCommands(new DisciplineMappingService(s.Doc, Targets()));
        Assert.Contains(disciplines.GetSourceProperties(), p => p.Value == "Element.Level");
        List<PluginWeb_File> mapped = disciplines.GetMappingFiles();
        Assert.True(disciplines.CommitDisciplineMapping(null, new List<KeyValueRpc_IdString> { new KeyValueRpc_IdString(1, "Element.Level") }));
        Assert.Equal(new[] { "L1", "L2", "L1" }, disciplines.GetPropertyValuesOnFiles(mapped.Select(f => f.NativeFileGuid).ToList(), "Element.Level", 1).Select(v => v.Value));
    }

    static List<KeyValueRpc_IdString> Targets() => new List<KeyValueRpc_IdString> { new KeyValueRpc_IdString(1, "Discipline") };

    [Theory]
    [InlineData(2, "Element.Level", false)]
    [InlineData(1, "Element.Floor", false)]
    [InlineData(1, "Element.Level", true)]
    public void PropertyMappingIsRefusedForUnknownTargetsSourcesAndFiles(long target, string source, bool unknownFile)
    {
        var s = new Steps();
        var commands = new PropertyMappingServiceCommands(new PropertyMappingService(s.Doc, Targets()));
        var changes = new List<PluginWeb_PropertyChanges> { new PluginWeb_PropertyChanges { Guid = unknownFile ? "x" : commands.GetMappingFiles()[0].NativeFileGuid } };
        Assert.False(commands.CommitPropertyMapping(changes, new List<KeyValueRpc_IdString> { new KeyValueRpc_IdString(target, source) }, 0));
        Assert.Empty(commands.GetSavedMappings());
    }

    [Fact]
    public void TypedValuesWinUntilTheMappingIsReverted()
    {
        var s = new Steps();
        var commands = new PropertyMappingServiceCommands(new PropertyMappingService(s.Doc, Targets()));
        string file = commands.GetMappingFiles()[1].NativeFileGuid;
        var typed = new PluginWeb_PropertyChanges { Guid = file, Changes = new List<KeyValueRpc_IdObject> { new KeyValueRpc_IdObject { Key = 1, Value = "Structural" } } };
        Assert.True(commands.CommitPropertyMapping(new List<PluginWeb_PropertyChanges> { typed }, new List<KeyValueRpc_IdString>(), 2));
        Assert.Equal("Structural", Assert.Single(commands.GetPropertyValuesOnFiles(new List<string> { file }, "Element.Level", 1)).Value);
        Assert.Equal("Structural", Assert.Single(commands.GetSavedUserInputMappings()).Value);
        Assert.True(commands.RevertMappingToInitialState());
        Assert.Equal("L1", Assert.Single(commands.GetPropertyValuesOnFiles(new List<string> { file }, "Element.Level", 1)).Value);
    }

    [Fact]
    public void BuildingWithoutIdIsRefused()
    {
        var s = new Steps();
        Assert.False(s.Building.CanCommit(default));
        Assert.False(s.Building.CanCommit(new PluginWeb_BuildingCommitData { Building = new PluginWeb_Building { Name = "x" } }));
    }

    [Theory]
    [InlineData("no building")]
    [InlineData("none chosen")]
    [InlineData("no target")]
    public void IncompleteLevelMappingIsRefused(string gap)
    {
        var s = new Steps();
        if (gap != "no building") s.CommitBuilding();
        List<PluginWeb_LevelMapping> levels = s.NamedLevels();
        if (gap == "none chosen") levels.ForEach(l => l.IsChosenForExport = false);
        if (gap == "no target") levels[0].NewLevelName = " ";
        Assert.False(s.LevelMapping.CanCommit(levels));
    }

    [Fact]
    public void LevelCreationReadsTheCommittedMappingOnly()
    {
        var s = new Steps();
        s.CommitBuilding();
        Assert.Empty(s.LevelCreation.Initialize());
        List<PluginWeb_LevelMapping> levels = s.NamedLevels();
        levels[1].IsChosenForExport = false;
        levels[0].SelectedCalbedexLevel = new DocumentRecord { Name = "Ground" };
        s.LevelMapping.Commit(levels);
        PluginWeb_LevelCreation level = Assert.Single(s.LevelCreation.Initialize());
        Assert.Equal("Ground", level.Name);
        Assert.True(level.IsExisting);
        Assert.True(s.LevelMapping.RevertLevelMappingToLastUploadedState());
        Assert.Empty(s.LevelCreation.Initialize());
    }

    [Theory]
    [InlineData("")]
    [InlineData("A|")]
    [InlineData("A|a ")]
    public void LevelCreationNeedsDistinctNames(string names)
    {
        var s = new Steps();
        Assert.False(s.LevelCreation.CanCommit((names == "" ? new string[0] : names.Split('|')).Select(n => new PluginWeb_LevelCreation { Name = n }).ToList()));
    }

    [Theory]
    [InlineData("no building")]
    [InlineData("unknown file")]
    [InlineData("same target")]
    public void LocalFileMappingRules(string gap)
    {
        var s = new Steps();
        if (gap != "no building") s.CommitBuilding();
        List<PluginWeb_LocalFileMappingData> files = s.Files.Initialize();
        if (gap == "unknown file") files[0].NativeFileGuid = "x";
        if (gap == "same target") files.ForEach(f => f.CalbedexFiles = new BoxPropertyDropdown { SelectedKey = "9" });
        Assert.False(s.Files.CanCommit(files));
    }

    [Theory]
    [InlineData("b", true)]
    [InlineData("a", false)]
    [InlineData("c", false)]
    public void IfcConfigurationChangesToAnotherOfferedOne(string choice, bool changed)
    {
        var ifc = new IFCConfigurationServiceCommands(new IfcConfigurationService(new List<string> { "a", "b" }, "a"));
        Assert.Equal(changed, ifc.CanCommit(choice));
        ifc.Commit("b");
        Assert.Equal("b", ifc.GetCurrentlySelectedIFCConfig());
    }

    [Fact]
    public void FacilityBuildingsComeFromTheProjectAndFindTheirBimBuilding()
    {
        var fm = new ProjectInfo2 { Name = "FM Tower" };
        fm.SetRevision(5);
        fm.SetSize(70);
        var s = new Steps();
        var commands = new BuildingSelectorFMCommands(new BuildingService(s.Doc, new List<ProjectInfo2> { fm }));
        PluginWeb_FMBuilding building = Assert.Single(commands.Initialize());
        building.BimBuildingBaseId = null;
        Assert.Equal("Tower", commands.GetBuildingInBim(building).BimBuilding.Name);
        Assert.False(commands.CanCommit(default));
    }
}
