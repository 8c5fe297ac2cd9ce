using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Commands;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalbeZa.WebView2Services;
using Xunit;

public class UploadTests
{
    // Two models with their grids (in millimetres); the first was uploaded to building 7 before.
    internal static Document TwoModels()
    {
        // Grid elevations are in millimetres: L2's 3500 comes back as 3.5.
        var doc = new Document { Units = Units.Millimeters };
        // Both grids have L1, so L1 has two sources and L2 only one.
        doc.Grids.Systems.Add(Grid("Architecture.rvt", ("L1", 0), ("L2", 3500)));
        doc.Grids.Systems.Add(Grid("Structure.rvt", ("L1", 0)));
        // These properties record the earlier upload: building 7, base 70, named Tower. Structure
        // carries none.
        doc.Models.Add(Model("Architecture.nwc", ("Discipline", "Architectural"), ("BuildingId", "7"), ("BuildingBaseId", "70"), ("BuildingName", "Tower")));
        doc.Models.Add(Model("Structure.nwc", ("Discipline", "Structural")));
        return doc;
    }

    static GridSystem Grid(string name, params (string, double)[] levels)
    {
        var grid = new GridSystem { DisplayName = name };
        foreach (var (level, elevation) in levels) grid.Levels.Add(new GridLevel { DisplayName = level, Elevation = elevation });
        return grid;
    }

    static Model Model(string file, params (string, string)[] properties)
    {
        var model = new Model { FileName = file };
        var category = new PropertyCategory { Name = "Calbedex" };
        // A null value is passed on as is, and the check on unvalued properties relies on it.
        foreach (var (name, value) in properties) category.Properties.Add(new DataProperty { Name = name, Value = new VariantData(value) });
        model.RootItem.FileCategories.Add(category);
        return model;
    }

    /// <summary>
    /// The services share one document and one BuildingService, so a building committed through
    /// Building is seen by level and file mapping. Buildings is built first because the others take
    /// it.
    /// </summary>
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

        /// <summary>
        /// Commits the first building offered, which is Tower from the Architecture model.
        /// </summary>
        public void CommitBuilding() => Building.Commit(new PluginWeb_BuildingCommitData { Building = Building.Initialize()[0] });

        /// <summary>
        /// Names every level so the name check passes; nothing is committed here.
        /// </summary>
        public List<PluginWeb_LevelMapping> NamedLevels()
        {
            List<PluginWeb_LevelMapping> levels = LevelMapping.Initialize();
            levels.ForEach(l => l.NewLevelName = "Calbedex " + l.Name);
            return levels;
        }
    }

    // The page's walk through the bridge; the building selector's namespace is a hidden string, so
    // its list is read directly and the choice is sent through the FM selector.
    [Fact]
    public void UploadStepsWalkTheOpenModelsThroughTheBridge()
    {
        var s = new Steps();
        Application.ActiveDocument = s.Doc;
        var bridge = new CommandDispatcher();
        foreach (CommandRegistryBase commands in new CommandRegistryBase[] { new BuildingSelectorFMCommands(s.Buildings), s.LevelMapping, s.LevelCreation, s.Files,
            new DisciplineMappingServiceCommands(new DisciplineMappingService(s.Doc, Targets())) })
            bridge.RegisterCommands(commands, a => a());
        // Arguments go as a JSON array with one element per parameter; only the reply's "result"
        // is returned.
        JToken Call(string set, string method, params object[] args) => JObject.Parse(bridge.Call(set, method, JsonConvert.SerializeObject(args)))["result"];

        PluginWeb_Building building = Assert.Single(s.Building.Initialize());
        Assert.Equal("Tower", building.Name);
        // The building object mirrors the ids and name the Architecture model carries.
        Call("UploadUIManager", "Commit", new { Building = new { BuildingId = 7, BuildingBaseId = 70, building.Name } });

        var levels = (JArray)Call("LevelMappingService", "Initialize");
        Assert.Equal(new[] { "L1", "L2" }, levels.Select(l => (string)l["Name"]));
        Assert.Equal(new[] { 2, 1 }, levels.Select(l => l["SourceGuids"].Count()));
        Assert.Equal(3.5, (double)levels[1]["Elevation"]);
        // The page sends the levels back with the names it gave them.
        foreach (JObject level in levels)
        {
            level["NewLevelName"] = "Calbedex " + level["Name"];
        }
        // Level creation below reads only the committed mapping.
        Assert.True((bool)Call("LevelMappingService", "CanCommit", levels));
        Call("LevelMappingService", "Commit", levels);

        var created = (JArray)Call("LevelCreationService", "Initialize");
        Assert.Equal(new[] { "Calbedex L1", "Calbedex L2" }, created.Select(l => (string)l["Name"]));
        // L2 exists only on the Architecture grid, so its source is Architecture.nwc.
        Assert.Equal("Architecture.nwc", (string)created[1]["SourceModelFileName"]);
        Assert.True((bool)Call("LevelCreationService", "CanCommit", created));

        var files = (JArray)Call("LocalFileMappingService", "Initialize");
        Assert.Equal(new[] { "Architecture.nwc", "Structure.nwc" }, files.Select(f => (string)f["LocalFileName"]));
        Assert.Equal("Tower", (string)Call("LocalFileMappingService", "GetBuildingName"));
        Assert.True((bool)Call("LocalFileMappingService", "CanCommit", files));

        Assert.Contains("Discipline", Call("DisciplineMappingService", "GetSourceProperties").Select(p => (string)p["Value"]));
        // The file guids are kept to read values per file below.
        List<string> guids = Call("DisciplineMappingService", "GetMappingFiles").Select(f => (string)f["NativeFileGuid"]).ToList();
        Assert.True((bool)Call("DisciplineMappingService", "CommitDisciplineMapping", null, new[] { new { Key = 1, Value = "Discipline" } }));
        // Values come back in file order, one per file.
        Assert.Equal(new[] { "Architectural", "Structural" }, Call("DisciplineMappingService", "GetPropertyValuesOnFiles", guids, "Discipline", 1).Select(v => (string)v["Value"]));
    }

    /// <summary>
    /// One target only: id 1, named Discipline.
    /// </summary>
    static List<KeyValueRpc_IdString> Targets() => new List<KeyValueRpc_IdString> { new KeyValueRpc_IdString(1, "Discipline") };

    /// <summary>
    /// Each case breaks one thing: target 2 is not offered, Trade is on no model, and "x" is no
    /// file. Nothing is saved in any case.
    /// </summary>
    [Theory]
    [InlineData(2, "Discipline", false)]
    [InlineData(1, "Trade", false)]
    [InlineData(1, "Discipline", true)]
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
        // The second file is Structure.nwc, whose Discipline is Structural; the typed Civil
        // replaces it until the revert.
        string file = commands.GetMappingFiles()[1].NativeFileGuid;
        var typed = new PluginWeb_PropertyChanges { Guid = file, Changes = new List<KeyValueRpc_IdObject> { new KeyValueRpc_IdObject { Key = 1, Value = "Civil" } } };
        Assert.True(commands.CommitPropertyMapping(new List<PluginWeb_PropertyChanges> { typed }, new List<KeyValueRpc_IdString>(), 2));
        Assert.Equal("Civil", Assert.Single(commands.GetPropertyValuesOnFiles(new List<string> { file }, "Discipline", 1)).Value);
        Assert.Equal("Civil", Assert.Single(commands.GetSavedUserInputMappings()).Value);
        Assert.True(commands.RevertMappingToInitialState());
        Assert.Equal("Structural", Assert.Single(commands.GetPropertyValuesOnFiles(new List<string> { file }, "Discipline", 1)).Value);
    }

    // A property without a value cannot be read on its file, so it is not offered as a source.
    [Fact]
    public void APropertyWithoutAValueIsNotOfferedAsASource()
    {
        var s = new Steps();
        // Site.nwc's Phase has a null value.
        s.Doc.Models.Add(Model("Site.nwc", ("Phase", null)));
        var commands = new PropertyMappingServiceCommands(new PropertyMappingService(s.Doc, Targets()));
        Assert.DoesNotContain("Phase", commands.GetSourceProperties().Select(p => p.Value));
    }

    [Fact]
    public void BuildingWithoutIdIsRefused()
    {
        var s = new Steps();
        // default is a null commit.
        Assert.False(s.Building.CanCommit(default));
        Assert.False(s.Building.CanCommit(new PluginWeb_BuildingCommitData { Building = new PluginWeb_Building { Name = "x" } }));
    }

    /// <summary>
    /// The gaps are no building committed, no level chosen, and a target name of only a space.
    /// </summary>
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
        // A committed building alone gives nothing to create.
        Assert.Empty(s.LevelCreation.Initialize());
        List<PluginWeb_LevelMapping> levels = s.NamedLevels();
        levels[1].IsChosenForExport = false;
        // Only L1 is exported, mapped onto the existing level Ground. Ground therefore replaces
        // the new name and is marked existing.
        levels[0].SelectedCalbedexLevel = new DocumentRecord { Name = "Ground" };
        s.LevelMapping.Commit(levels);
        PluginWeb_LevelCreation level = Assert.Single(s.LevelCreation.Initialize());
        Assert.Equal("Ground", level.Name);
        Assert.True(level.IsExisting);
        // Reverting drops the committed mapping, and creation is empty again.
        Assert.True(s.LevelMapping.RevertLevelMappingToLastUploadedState());
        Assert.Empty(s.LevelCreation.Initialize());
    }

    /// <summary>
    /// An empty list, an empty name, and "A" beside "a ", which differ only in case and a trailing
    /// space.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("A|")]
    [InlineData("A|a ")]
    public void LevelCreationNeedsDistinctNames(string names)
    {
        var s = new Steps();
        Assert.False(s.LevelCreation.CanCommit((names == "" ? new string[0] : names.Split('|')).Select(n => new PluginWeb_LevelCreation { Name = n }).ToList()));
    }

    /// <summary>
    /// The gaps are no building committed, an unknown file guid, and every file sent to the same
    /// target key "9".
    /// </summary>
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
        // a and b are offered and a is current. Neither the current one nor one not offered can be
        // committed; Commit("b") is checked on its own.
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
        // Clearing BimBuildingBaseId does not stop the lookup from finding Tower.
        building.BimBuildingBaseId = null;
        Assert.Equal("Tower", commands.GetBuildingInBim(building).BimBuilding.Name);
        Assert.False(commands.CanCommit(default));
    }

    /// <summary>
    /// UploadModel runs the upload window's plug-in: it builds the page's step sets over the open
    /// document, then opens its WPF window, where the run stops under Mono.
    /// </summary>
    [Fact]
    public void TheUploadJobBuildsItsStepSetsThenStopsAtTheWindow()
    {
        // The job builds its step sets over the active document, so that document is set before
        // Execute.
        Application.ActiveDocument = TwoModels();
        var upload = new UploadService();

        System.Exception stop = Xunit.Record.Exception(() => upload.Execute());

        Assert.Contains("PresentationFramework", stop.Message);
        // The namespaces in registration order. BuildingSelectorCommands and
        // BasepointSelectorCommands are filtered out, and the basepoint selector is checked only
        // for presence.
        Assert.Equal(new[] { "UploadService", "UploadUIManager", "LevelMappingService", "LevelCreationService", "DisciplineMappingService", "PropertyMappingService", "IFCConfigurationService", "LocalFileMappingService", "FolderSelectionCommands" },
            upload.Commands.Where(c => !(c is BuildingSelectorCommands || c is BasepointSelectorCommands)).Select(c => c.CommandsNamespace));
        Assert.Contains(upload.Commands, c => c is BasepointSelectorCommands);
        // Upload files are titled by model file name, in document order.
        Assert.Equal(new[] { "Architecture.nwc", "Structure.nwc" }, upload.GetUploadComponentInfo().UploadFiles.Select(f => f.Title));
    }
}
